/*
 * State that runs GamePlayManager.initGame on entry and immediately switches to GameStarting; its
 * per-frame handleControls does nothing.
 */
using UnityEngine;
using KopiLua;


public class inGameState_GameInit : State
{
	public inGameState_GameInit() { }

	public override void update()
	{
		handleControls();
	}
	
	public override void resetState() {}
	public override void onStateEnter()
	{
		GamePlayManager.initGame();
		myManager.changeToState("GameStarting");
	}
	public override void onStateExit(){}
	public override void onStateAdded() {}
	
	public void handleControls() {}
	
}
