/*
 * Base class for states: the manager calls resetState and then _onStateEnter, and the underscore
 * methods set running before they call the overridable enter and exit hooks.
 */
using UnityEngine;

public class State {

	public StateManager myManager;
	public bool running;
	
	public State ()
	{
	}

	public void initState(){
		resetState();
	}
	public virtual void update(){

	}
		
	public virtual void resetState(){
		
	}
	
	public void _onStateEnter(){
		running = true;
		onStateEnter();
	}
	public void _onStateExit(){
		running = false;
		onStateExit();
	}
	
	public virtual void onStateEnter(){
		
	}
	public virtual void onStateExit(){
		
	}
	public virtual void onStateAdded(){
		
	}
	
}
