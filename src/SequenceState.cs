using UnityEngine;

/// <summary>
/// One step of a sequence. next() asks the manager to move on to the following step.
/// </summary>
	public class SequenceState {
	public SequenceStateManager myManager;

	public virtual void update ()
	{
	}
	public virtual void resetState ()
	{
	}
	public virtual void onStateEnter ()
	{
	}
	public virtual void onStateExit ()
	{
	}
	public virtual void onStateAdded ()
	{
	}
	public virtual void pauseState ()
	{
	}
	public virtual void playState ()
	{
	}

	public void next ()
	{
		myManager.next();
	}
}
