/*
 * Bootstraps the game on Start and then drives the state machine every frame. Start runs in a
 * fixed order because later steps read what earlier ones create. Static factories come first. The
 * state manager must exist before the Lua interpreter publishes it. Scripts are preloaded before
 * catalogs run them, then the startup scripts and rules load, and the main menu becomes active.
 * Saved audio volumes are applied last.
 */
using UnityEngine;

using LuaInterface;



public class EvilGameManager : MonoBehaviour {
    /// <summary>
    /// This is the same interpreter instance that LuaManager holds.
    /// </summary>
    public static Lua gameLua;
    public StateManager gameStates;
    
    
    protected static EvilGameManager _self;
    public static EvilGameManager Self
    {
        get
        {
            if (_self == null)
            {
                _self = FindObjectOfType(typeof(EvilGameManager)) as EvilGameManager;
            }

            return _self;
        }
    }
    
	// Use this for initialization
	void Start () 
    {
        EvilLogger.log("Initializing static objects");
        ResourceManager.init();

		// The unit blueprint dictionary must exist before any startup script registers units
		// through GameUnitFactory.
		GameUnitFactory.init();

        // Created before getGameLua, because initGameLua hands gameStates to Lua as the global
        // StateManager.
        gameStates = new StateManager();

        EvilLogger.log("Initializing game");
        EvilLogger.logSystemInfo();

        EvilLogger.log("Creating game states");
        initGameStates();

        EvilLogger.log("Initializing scripting engine");
        gameLua = LuaManager.getGameLua();

        EvilLogger.log("Preloading scripts");
        // Must come before catalog loading, which runs cached localization scripts.
        LuaManager.preloadScripts();

        EvilLogger.log("Loading catalogs");
        CatalogManager.init();
        CatalogManager.loadCurrentLanguageCatalog();

		EvilLogger.log("Executing startup scripts");
		LuaManager.executeGameStartupScripts();

        EvilLogger.log("Loading RPGEngine rules");
        RuleManager.loadRules();

        EvilLogger.log("Setting starting state");
        gameStates.changeToState("MainMenu");

        // Both volumes default to 0.8. A missing preference gets the default written back, so
        // later runs read a stored value.
        float sfxVol = 0.8f;
        float mscVol = 0.8f;

        if (EvilPlayerPrefs.HasKey("sfx_vol")){
            sfxVol = EvilPlayerPrefs.GetFloat("sfx_vol");
        } else {
            EvilPlayerPrefs.SetFloat("sfx_vol", sfxVol);
        }

        if (EvilPlayerPrefs.HasKey("mus_vol")){
            mscVol = EvilPlayerPrefs.GetFloat("mus_vol");
        } else {
            EvilPlayerPrefs.SetFloat("mus_vol", mscVol);
        }

        EvilAudioManager.Self.SetMusicVolume(mscVol);
        EvilAudioManager.Self.SetSFXGroupVolume("sfx", sfxVol);
	}
    
    public void initGameStates() 
    {
        gameStates.addState(new State_MainMenu(), "MainMenu");
        gameStates.addState(new State_Guidelines1(), "Guidelines1");
        gameStates.addState(new State_Tutor(), "Tutor");
        gameStates.addState(new State_VivaMenu(), "VivaMenu");
        gameStates.addState(new State_About(), "About");
        gameStates.addState(new State_Disclaimer(), "Disclaimer");
    }
    
	// Update is called once per frame
	void Update () 
    {
        // Advances whichever game state is current, every frame.
        gameStates.update();	
	}

    public void log(string lg)
    {
        EvilLogger.log(lg);
    }
}
