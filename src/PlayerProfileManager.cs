/*
 * Creates, loads and saves the current player's profile. Each profile is stored as a serialized
 * string in EvilPlayerPrefs under a key derived from the player name. Creating a profile lets an
 * optional Lua function fill its stats and inventory, then saves it at once.
 */
using System.Text;
using System;

using UnityEngine;

public class PlayerProfileManager
{
	protected static PlayerProfileManager _self;
	
    public static PlayerProfile currentPlayer;

    /// <summary>
    /// While true, every call to loadOrCreatePlayerProfile builds a new profile and overwrites any
    /// saved one.
    /// </summary>
    public bool alwaysNew = true;
    
    public static PlayerProfileManager Self
    {
        get
        {
            if (_self == null)
            {
                _self = new PlayerProfileManager();
            }

            return _self;
        }
    }

	public static void init()
	{
	}

    public void loadOrCreatePlayerProfile(string playerName)
    {
        // If stored data fails to load, it falls through to creating a fresh profile.
        if (!alwaysNew && EvilPlayerPrefs.HasKey(buildProfileName(playerName)))
        {
            try
            {
                loadPlayerProfile(playerName);
                return;
            }
            catch (Exception)
            {
                EvilLogger.log("Error in player profile data for player " + playerName + ", creating a new one");
            }
        }

        createPlayerProfile(playerName);
    }

	public void createPlayerProfile(string playerName)
	{
		EvilLogger.log("Creating profile for player "+playerName);
        
        currentPlayer = new PlayerProfile(playerName);
        // Calls the Lua function whose name is the player name appended to createPlayerProfile_.
        // For player Hero that is createPlayerProfile_Hero, called with the stats and inventory.
        // If no such function exists, nothing happens.
        LuaManager.executeFunctionIfExists("createPlayerProfile_"+playerName, new object[]{currentPlayer.playerStats, currentPlayer.inventory});

        saveCurrentPlayerProfile();
	}

    public void loadPlayerProfile(string playerName)
    {
        EvilLogger.log("Loading profile for player " + playerName);
        string serializedData = EvilPlayerPrefs.GetString(buildProfileName(playerName));
        
        currentPlayer = StringUtils.deSerializeFromString<PlayerProfile>(serializedData);
    }

    public void saveCurrentPlayerProfile()
    {
        string serializedData = StringUtils.serializeToString<PlayerProfile>(currentPlayer);
        EvilPlayerPrefs.SetString(buildProfileName(currentPlayer.playerName), serializedData);
    }

    /// <summary>
    /// The player name Hero maps to the key PlayerProfile_Hero.
    /// </summary>
    public string buildProfileName(string playerName)
    {
        return "PlayerProfile_" + playerName;
    }
}
