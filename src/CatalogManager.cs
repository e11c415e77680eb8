/*
 * A string lookup table for localized text, shared by every CatalogManager instance because the
 * dictionary is static. It is filled by running Lua scripts for the selected language. The Lua
 * interpreter exposes the singleton as the global c, so those scripts can write entries through
 * the indexer setter.
 */
using System.Collections.Generic;
using UnityEngine;

public class CatalogManager
{
    protected static CatalogManager _self;
    
    public static CatalogManager Self
    {
        get
        {
            if (_self == null)
            {
                _self = new CatalogManager();
            }

            return _self;
        }
    }

	/// <summary>
	/// Created lazily by init, so every entry point calls init before touching it.
	/// </summary>
	protected static Dictionary<string, string> _catalog;
	
    public static void init()
    {
		if (_catalog == null)
		{
			_catalog = new Dictionary<string, string>();    
		}
    }
	
	/// <summary>
	/// Uses the device language when the option is set, otherwise the configured one. Either way
	/// the enum name, such as English, becomes the script name.
	/// </summary>
	public static void loadCurrentLanguageCatalog(){
        init();
		if (GameOptions.Self.useSystemLanguage) {
            loadCatalog(Application.systemLanguage.ToString());
		} else {
            loadCatalog(GameOptions.Self.gameLanguage.ToString());
		}
	}
	
	public static void loadCatalog(string language){
		init();
        EvilLogger.log("Loading catalogs for: " + language);
		// The shared all script runs first. The setter overwrites existing keys, so a language
		// script can replace any shared entry that has the same key.
		LuaManager.executePreloadedScript("Lua/Localization", "all");
		LuaManager.executePreloadedScript("Lua/Localization", language);
	}
	
	public string this[string key] {
		get { 
			// Missing keys come back unchanged: looking up Play with no entry returns Play.
			if(_catalog.ContainsKey(key))
			{
				return _catalog[key];	
			} else {
				return key;
			}
		}
		set { 
			_catalog[key] = value;
		}
	}
}
