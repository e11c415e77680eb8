/*
 * State that sets GamePlayManager.active to true on entry; exit leaves it unchanged, and
 * handleControls is empty.
 */
using UnityEngine;
using KopiLua;


public class inGameState_GameRunning : State
{
	public inGameState_GameRunning() { }
	
	public override void update()
	{
		handleControls();
	}
	
	public override void resetState() {}
	public override void onStateEnter()
	{
		GamePlayManager.active = true;
	}
	public override void onStateExit(){}
	public override void onStateAdded() {}
	
	public void handleControls() {}
	
	
}
