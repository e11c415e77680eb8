using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs its states one after the other; onSequenceEnd is raised once, after the last one ends.
/// </summary>
	public class SequenceStateManager
	{
	public event sequenceEndReached onSequenceEnd;
	private List<SequenceState> states = new List<SequenceState>();
	private int current = -1;
	private bool ended;

		public void addState(SequenceState state){
			state.myManager = this;
			states.Add(state);
			state.onStateAdded();
		}

		public void start(){
			current = -1;
			ended = false;
			next();
		}

		public void update(){
			if(running()) states[current].update();
		}

		public void pauseState(){
			if(running()) states[current].pauseState();
		}

		public void playState(){
			if(running()) states[current].playState();
		}

		/// <summary>
		/// Leaves the current state and enters the following one; a state may call next again from
		/// its onStateEnter to move on at once.
		/// </summary>
		public void next(){
			if(running()) states[current].onStateExit();
			current++;
			if(running()){
				states[current].resetState();
				states[current].onStateEnter();
			} else if(!ended){
				ended = true;
				if(onSequenceEnd != null) onSequenceEnd();
			}
		}

		private bool running(){
			return current >= 0 && current < states.Count;
		}
}
