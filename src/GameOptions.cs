/*
 * An inspector-editable scene object that holds tuning values and paths, reached through a lazily
 * found singleton. The managers shown here read several of these fields: script folders, language
 * choice, menu animation timing and the unit prefab path.
 */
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

    public bool ___Generic;

    public int metronomeCorrectCPM = 110;
    public float impulseThreshold = 0.4f;
    public int acceptableDeltaCPM = 10;
	
	public float minElapsedPhaseChange = 0.1f;
	
	public int defaultPoolerSize = 5;
	public int defaultPoolerIncrement = 5;

	/// <summary>
	/// /LUA SCRIPTING
	/// </summary>
	public bool ___LuaScripting;

	/// <summary>
	/// LuaManager.executeGameStartupScripts runs every text asset in this Resources folder.
	/// </summary>
	public string gameStartupScriptsFolder = "Lua/Startup";
    public string rpgStartupScriptsFolder = "Lua/RPG";

    /// <summary>
    /// Each folder here becomes a key in LuaManager's preload cache. CatalogManager runs scripts
    /// from Lua/Localization, so that folder must stay in the list.
    /// </summary>
    public string[] scriptsFolersToPreload = { "Lua/Localization" };
	
	/// <summary>
	/// /LANGUAGE MANAGEMENT
	/// </summary>
    public bool ___LanguageManagement;
    
    // if true will use system language for the game and other game options
    public bool useSystemLanguage = false;
    /// <summary>
    /// Used only when useSystemLanguage is false. Its enum name selects the localization script.
    /// </summary>
    public SystemLanguage gameLanguage = SystemLanguage.English;

    /// <summary>
    /// GAME CONSTANTS
    /// </summary>
    public bool ___GameConstants;

    public float menuAppearTime = 0.5f;
    public float menuAppearXDistance = 0.1f;
    public float menuInterMenuDelay = 0.1f;
    public float pointCountTime = 1f;

    /// <summary>
    /// The prefab name is appended directly to this path, so it needs its trailing slash.
    /// </summary>
    public string gameUnitsPath = "Prefabs/Units/";

    /// <summary>
    /// LINK URL
    /// </summary>
    public bool ___LinkURL;
    public string facebook_URL = "http://www.facebook.example";
    public string twitter_URL = "http://www.twitter.example";
    public string youtube_URL = "http://www.youtube.example";
    public string video_URL = "http://www.cprvideo.example";
    public string localMoreInfo = "http://www.cprinfo.example";

    public string disclaimer;
    public ConsoleLogLevel EvilConsole_LogLEvel = ConsoleLogLevel.Info;
}
