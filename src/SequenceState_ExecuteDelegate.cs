using UnityEngine;

/// <summary>
/// Runs its code and moves on.
/// </summary>
	public class SequenceState_ExecuteDelegate : SequenceState {
	private sequenceDelegate code;
		public SequenceState_ExecuteDelegate (sequenceDelegate _code)
		{
			code = _code;
		}

	public override void onStateEnter ()
	{
		code();
		next();
	}
}
