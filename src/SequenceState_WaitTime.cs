/*
 * Waits a set time: on entry a linear easing from 0 to 1 runs for waitTime seconds, and its
 * completion sets skip. The next update then advances with next, and resetState clears skip
 * beforehand.
 */
using UnityEngine;

	public class SequenceState_WaitTime : SequenceState {
	private float waitTime;
	private bool skip;
		public SequenceState_WaitTime (float time)
		{
			waitTime = time;
		}
	
	public override void update ()
	{
		if(skip) next();
	}
	public override void resetState ()
	{
			skip = false;
	}
	
	public override void onStateEnter ()
	{
		Easing.easeFloat(0.0f, 1.0f, waitTime, EasingType.Linear).setOnEasingComplete(() =>{
			skip = true;
		});
	}
	
	public override void onStateExit ()
	{
		
	}
	
	public override void onStateAdded ()
	{
		
	}	
}
