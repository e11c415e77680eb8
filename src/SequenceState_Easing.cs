using UnityEngine;

/// <summary>
/// Holds its easing paused until its turn, then plays it and moves on at once where skip is true,
/// else when the easing completes.
/// </summary>
	public class SequenceState_Easing : SequenceState {
	private Easing easing;
	private bool skip;
		public SequenceState_Easing (Easing es, bool _skip)
		{
			easing = es;
			skip = _skip;
			easing.pause();
		}

	public override void onStateEnter ()
	{
		easing.play();
		if(skip) next();
		else easing.setOnEasingComplete(() => { next(); });
	}

	public override void pauseState ()
	{
		easing.pause();
	}

	public override void playState ()
	{
		easing.play();
	}
}
