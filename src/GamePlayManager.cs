/*
 * Holds static in-game flags and an optional in-game state manager. It ticks that manager each
 * frame and removes the GAME GUI group when asked.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePlayManager : MonoBehaviour
{
    public static GameObject menuTrack;
    
    public static StateManager inGameManager;

    public static bool active;
    public static bool gamePaused;

    private Dictionary<string, float> timer = new Dictionary<string, float>();
    
    //singleton
    protected static GamePlayManager _self;
    public static GamePlayManager Self
    {
        get
        {
            if (_self == null)
            {
                _self = FindObjectOfType(typeof(GamePlayManager)) as GamePlayManager;
            }
            
            return _self;
        }
    }
    
    // Use this for initialization
    public static void initGame()
    {
        active = false;
    }

    public static void createInGameGui()
    {
    }
    
    public static void exit_CB(Vector3 pos, EvilGuiComponent source)
    {

    }
    
    public static void destroyInGameGui()
    {
        EvilGui.Self.destroyGui("GAME");
    }

    // Update is called once per frame
    public void Update()
    {
        // The in-game state manager is ticked before the pause and active check, so it keeps
        // updating while the game is paused or inactive.
        if (inGameManager != null) {
            inGameManager.update();
        }
        if (gamePaused || !active)
        {
            return;
        }

    }
}
