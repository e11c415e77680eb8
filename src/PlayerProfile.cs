/*
 * A player's saveable data: name, stats and inventory.
 */
using UnityEngine;

using System.Xml.Serialization;

public class PlayerProfile
{
    public string playerName;
    
    public StatsContainer playerStats;
    
    public Inventory inventory;
    
    /// <summary>
    /// Both constructors create an empty stats container and inventory, so neither is null after
    /// construction.
    /// </summary>
    public PlayerProfile() {
        playerStats = new StatsContainer(); 
        inventory = new Inventory();
    }
    
    public PlayerProfile(string name){
                        playerName = name;
                        
                        
                        playerStats = new StatsContainer(); 
                        inventory = new Inventory();
    }
}
