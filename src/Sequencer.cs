/*
 * Keeps the static list of registered sequence managers, and this component's Update steps each
 * one that is not paused once per frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sequencer : MonoBehaviour 
{
	public static List<SequenceManager> sequences;
    public static List<SequenceManager> toUnregister;

	public Sequencer ()
	{

	}
		public void Awake(){
			sequences = new List<SequenceManager>();
            toUnregister = new List<SequenceManager>();
		}
		
		public static void register(SequenceManager seq){
			if(sequences == null)
				sequences = new List<SequenceManager>();
			sequences.Add(seq);
		}
		
		public static void unregister(SequenceManager seq){
            toUnregister.Add(seq);
		}
	
		public void Update(){

            foreach (SequenceManager sp in sequences)
            {
                if (!sp.isPaused())
                    sp.update(); 
            }
            // Removals queued by unregister are applied only after the first loop, because
            // removing from sequences while foreach enumerates it would throw. A step that
            // unregisters its own sequence takes effect at the end of this Update.
            foreach (SequenceManager sp in toUnregister)
            {
                sequences.Remove(sp); 
            }
            toUnregister.Clear();


		}

}
