using UnityEngine;


public class GameOptions : MonoBehaviour
{
    protected static GameOptions _self;
    
    public static GameOptions Self
    {
        get
        {
            if (_self == null)
            {
                _self = FindObjectOfType(typeof(GameOptions)) as GameOptions;
            }

            return _self;
        }
    }

    /// <summary>
    /// Fields named with ___ only mark where a group of options begins. Nothing in these files
    /// reads them.
    /// </summary>
    public bool ___Generic;

    public int metronomeCorrectCPM;
    public float impulseThreshold;
    public int acceptableDeltaCPM;
	
	public float minElapsedPhaseChange;
	
	public int defaultPoolerSize;
	public int defaultPoolerIncrement;

	/// <summary>
	/// /LUA SCRIPTING
	/// </summary>
	public bool ___LuaScripting;

	public string gameStartupScriptsFolder;
    public string rpgStartupScriptsFolder;

    /// <summary>
    /// Each folder string becomes the key in LuaManager's preload cache, so callers of
    /// executePreloadedScript must pass the same text, e.g. "Lua/Localization".
    /// </summary>
    public string[] scriptsFolersToPreload;
	
	/// <summary>
	/// /LANGUAGE MANAGEMENT
	/// </summary>
    public bool ___LanguageManagement;
    
    // if true will use system language for the game and other game options
    public bool useSystemLanguage;
    /// <summary>
    /// Read only when useSystemLanguage is false. Its enum name selects the Localization script.
    /// </summary>
    public SystemLanguage gameLanguage;

    /// <summary>
    /// GAME CONSTANTS
    /// </summary>
    public bool ___GameConstants;

    public float menuAppearTime;
    public float menuAppearXDistance;
    public float menuInterMenuDelay;
    public float pointCountTime;

    /// <summary>
    /// Concatenated straight with the prefab name, so it needs its own trailing separator.
    /// </summary>
    public string gameUnitsPath;

    /// <summary>
    /// LINK URL
    /// </summary>
    public bool ___LinkURL;
    public string facebook_URL;
    public string twitter_URL;
    public string youtube_URL;
    public string video_URL;
    public string localMoreInfo;

    public string disclaimer;
    public ConsoleLogLevel EvilConsole_LogLEvel = ConsoleLogLevel.Info;
}
