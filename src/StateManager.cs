/*
 * Holds named states in a dictionary and forwards update to the current one. changeToState
 * switches states, and alongside each state's C# hooks it calls Lua functions named after the
 * state if they exist.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class StateManager 
{
	
	protected State currentState;
	protected string currentStateName;
	private Dictionary<string, State> registeredStates;

	public StateManager ()
	{
		registeredStates = new Dictionary<string, State>();
	}
	public void update(){
		if(currentState!=null){
			currentState.update();
		}
		
	}
	
	public void addState(State _state, string _stateName){
		// Adding a state under an existing name replaces the earlier one without error.
		registeredStates[_stateName]=_state;
		_state.myManager = this;
		_state.onStateAdded();

	}
	
	public void changeToState(string _stateName){
		// An unknown name logs an error and keeps the current state running.
		if(!registeredStates.ContainsKey(_stateName)){
			EvilLogger.log("StateManager: state not found: ["+_stateName+"]", LogMode.error);
			return;
		}
		
		// Order on a switch: exit hooks of the old state, then reset of the new one, then its
		// enter hooks.
		if(currentState!=null){
			
			// The Lua name is State_ plus the state name plus _OnStateExit, and the function gets
			// the state object as its argument.
			LuaManager.executeFunctionIfExists("State_"+currentStateName+"_OnStateExit", new object[]{currentState});
			
			currentState._onStateExit();
		}
		currentState = registeredStates[_stateName];
		currentStateName = _stateName;
		currentState.resetState();
		
		LuaManager.executeFunctionIfExists("State_"+_stateName+"_OnStateEnter", new object[]{currentState});
		
		currentState._onStateEnter();
	}
}
