/*
 * Owns the single Lua interpreter and runs scripts through it. A script can run straight from a
 * Resources folder or from a cache of text assets that preloadScripts fills, keyed by folder and
 * then by asset name. getGameLua must run before any execute method, and preloadScripts before
 * executePreloadedScript. Lua errors are caught and logged along with the values on the
 * interpreter stack. The interpreter is given the game's managers as globals and a lua console
 * command.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using LuaInterface;

public class LuaManager
{
    protected static LuaManager _self;

    protected static Lua _gameLua;
	
	//cache scripts
	//first key is the path, the value is another dict where the first key is the name of the preloaded script and the value is the TextAsset item
	protected static Dictionary<string, Dictionary<string, TextAsset>> preloadedScripts;
    
	/// <summary>
	/// Creating the interpreter also runs initGameLua, which reads EvilGameManager.Self.gameStates,
	/// so the state manager must already exist.
	/// </summary>
	public static Lua getGameLua()
	{
		if(_gameLua == null)
		{
			_gameLua = new Lua();
			initGameLua(_gameLua );
		}
		return _gameLua;
	}
	
	public static void executeGameStartupScripts()
	{
        executeScriptFolder(GameOptions.Self.gameStartupScriptsFolder);
	}

    public static void executeRPGStartupScripts()
	{
        executeScriptFolder(GameOptions.Self.rpgStartupScriptsFolder);
	}
	
	public static void executeScriptFolder(string path)
	{
		// Each text asset in the folder runs in the order that LoadAll returns it. A Lua error in
		// one script is logged and the remaining scripts still run.
		UnityEngine.Object[] luaScripts = Resources.LoadAll(path, typeof(TextAsset));
		if (luaScripts == null)
			return;
		foreach (UnityEngine.Object luaScript in luaScripts)
		{
            TextAsset luaScriptText = luaScript as TextAsset;

            EvilLogger.log("Luamanager: Executing "+luaScriptText.name+" script");

            try
            {
                _gameLua.DoString(luaScriptText.text);
            } catch (KopiLua.Lua.LuaException){
                printError(path + "/" + luaScriptText.name);
            }
		}
	}
	
	/// <summary>
	/// An unknown folder or script name is logged and skipped, not thrown.
	/// </summary>
	public static void executePreloadedScript(string path, string name)
	{
		if (!preloadedScripts.ContainsKey(path)){
			EvilLogger.log("Unable to find script path: "+path, LogMode.error);
			return;
		}
		if (!preloadedScripts[path].ContainsKey(name)){
			EvilLogger.log("Unable to find script: "+path+"/"+name, LogMode.error);
			return;
		}
        

        try
        {
            _gameLua.DoString(preloadedScripts[path][name].text);
        }
        catch (KopiLua.Lua.LuaException)
        {
            printError(path + "/" + name);
        }
	}
    
    /// <summary>
    /// Builds one log entry from the file name plus each stack value that has a non-null payload.
    /// </summary>
    public static void printError(string filename)
    {
        string s = "Lua error in file " + filename + "\n";
        foreach (KopiLua.Lua.lua_TValue val in _gameLua.luaState.stack)
        {
            if (val.value != null && val.value.p != null)
            {
                s += val.value.p.ToString() + "\n";
            }
        }
        EvilLogger.log(s, LogMode.error);
    }
	
	public static void preloadScripts()
	{
		preloadedScripts = new Dictionary<string, Dictionary<string, TextAsset>>();
		foreach (string path in GameOptions.Self.scriptsFolersToPreload){
			UnityEngine.Object[] luaScripts = Resources.LoadAll(path, typeof(TextAsset));
			if (luaScripts == null)
				continue;
			foreach (UnityEngine.Object luaScript in luaScripts)
			{
				TextAsset luaScriptText = luaScript as TextAsset;
				if (!preloadedScripts.ContainsKey(path))
					preloadedScripts[path] = new Dictionary<string, TextAsset>();
				preloadedScripts[path][luaScriptText.name] = luaScriptText;
				EvilLogger.log("Preloading script: "+path+"/"+luaScriptText.name);
			}
		}
	}
	
	/// <summary>
	/// Returns an empty array when the function does not exist or any exception occurs, so callers
	/// can treat a missing hook as a no-op.
	/// </summary>
	public static object[] executeFunctionIfExists(string fullpath, params object[] args)
	{
        try {
		    LuaFunction fn = _gameLua.GetFunction(fullpath);
		    if (fn == null)
		    	return new object[]{};
		    return fn.Call(args);
        } catch (Exception){
            EvilLogger.log("Lua Exception in function: "+fullpath, LogMode.error);
            return new object[]{};
        }
	}
    
    /// <summary>
    /// These become Lua globals. For example, c is the catalog, so a script can write c['key'] =
    /// 'text'.
    /// </summary>
    public static void initGameLua(Lua interpreter)
    {
        interpreter["GameManager"] = EvilGameManager.Self;
        interpreter["EvilLogger"] = EvilLogger.Self;
        interpreter["StateManager"] = EvilGameManager.Self.gameStates;
        interpreter["c"] = CatalogManager.Self;
        interpreter["PerkFactory"] = PerkFactory.Self;
        interpreter["GameUnitFactory"] = GameUnitFactory.Self;
        
        // Adds a console command lua that runs its parameter as Lua, with errors reported under
        // the name Commandline.
        Console.registerCommand(
            "lua",
            delegate(string command, string param) {
                try
                {
                    _gameLua.DoString(param);
                }
                catch (KopiLua.Lua.LuaException)
                {
                    printError("Commandline");
                }
            },
            "Executes a lua string");
    }
    
}
