/*
 * Collects a queue of steps (easings, delegate calls, timed waits) in a SequenceStateManager and
 * runs them through the static Sequencer, which calls update each frame unless the manager is
 * paused. The first play registers with the Sequencer and starts the states, and later calls only
 * resume. queueEnd appends a final step that asks the Sequencer to drop this manager.
 */
using UnityEngine;

	public class SequenceManager
	{
	public SequenceStateManager states;
	private bool paused = false;
	private bool registered;
		public SequenceManager ()
		{
			states = new SequenceStateManager();
		}
		/// <summary>
		/// Unregisters only if play ever ran, because only play registers the manager.
		/// </summary>
		~SequenceManager(){
			if(registered) Sequencer.unregister(this);
		}
		public void pause(){
			states.pauseState();
			paused = true;
		}		
		
		public void play(){
			if(!registered){
				Sequencer.register(this);
				states.start();
			}
			registered = true;
			states.playState();
			paused = false;
		}


		public bool isPaused(){
			return paused;
		}

		public void queue(Easing es, bool skip){
			states.addState(new SequenceState_Easing(es, skip));
		}
		public void queue(Easing es ){
			states.addState(new SequenceState_Easing(es, true));
		}
		public void queue(sequenceDelegate code){
			states.addState(new SequenceState_ExecuteDelegate(code));
		}
		public void queue(float time){
			states.addState(new SequenceState_WaitTime(time));
		}

		public void queueEnd(sequenceEndReached end){
			states.addState(new SequenceState_ExecuteDelegate(()=>{
				Debug.Log("muoio");
				Sequencer.unregister(this);
			}));

			states.onSequenceEnd+=end;
		}
		/// <summary>
		/// Same as above but with no end handler.
		/// </summary>
		public void queueEnd(){
			states.addState(new SequenceState_ExecuteDelegate(()=>{
				Debug.Log("muoio");
				Sequencer.unregister(this);
			}));
		}		
		public void update(){
			states.update();
			
		}
}
