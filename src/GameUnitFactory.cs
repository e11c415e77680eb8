/*
 * Keeps game unit blueprints keyed by id and makes fresh copies of them. Blueprints are added
 * through the singleton instance, which Lua receives as the global GameUnitFactory. The copies are
 * served by static methods. Every getter logs an error and returns null for an unknown id.
 */
using System.Collections.Generic;

public class GameUnitFactory
{
	protected static GameUnitFactory _self;
	
    public static GameUnitFactory Self
    {
        get
        {
            if (_self == null)
            {
                _self = new GameUnitFactory();
            }

            return _self;
        }
    }
	
	protected static Dictionary<string, GameUnit> gameUnitBlueprints;
	
	/// <summary>
	/// Replaces the dictionary, which discards any blueprints already registered.
	/// </summary>
	public static void init() {
		gameUnitBlueprints = new Dictionary<string, GameUnit>();
	}
	
	/// <summary>
	/// Registering an id that already exists overwrites the earlier blueprint.
	/// </summary>
	public void addGameUnit(string id, string prefabName, string rpgType) 
	{
		GameUnit newGameUnit = new GameUnit(id, prefabName, rpgType);
		gameUnitBlueprints[id] = newGameUnit;
	}
	
	public static RPGUnit getRPGUnit(string id)
	{
		if(!gameUnitBlueprints.ContainsKey(id))
		{
			EvilLogger.log("GameUnitFactory, getRPGUnit: "+id+" gameUnit not found",LogMode.error);
			return null;
		}
		
		GameUnit gu = gameUnitBlueprints[id];
		
		// Builds a new RPGUnit from the blueprint's type name, so callers never share state with
		// the blueprint.
		RPGUnit newRPGUnit = new RPGUnit();
		newRPGUnit.init(gu.rpgUnitName);
		return newRPGUnit;
	}
	
	public static GameUnit getEmptyGameUnit(string id)
	{
		if(!gameUnitBlueprints.ContainsKey(id))
		{
			EvilLogger.log("GameUnitFactory, getEmptyGameUnit: "+id+" gameUnit not found",LogMode.error);
			return null;
		}
		
		GameUnit gu = gameUnitBlueprints[id];
		return gu.cloneEmpty();
	}
	
	public static GameUnit instantiateGameUnit(string id)
	{
		if(!gameUnitBlueprints.ContainsKey(id))
		{
			EvilLogger.log("GameUnitFactory, createGameUnit: "+id+" gameUnit not found",LogMode.error);
			return null;
		}
		
		GameUnit gu = gameUnitBlueprints[id];
		return gu.cloneAndFill();
	}

    /// <summary>
    /// Hands the scene object back to ResourceManager, then removes its connector and drops the RPG
    /// data. The GameUnit itself still refers to the object afterwards.
    /// </summary>
    public static void freeGameUnit(GameUnit gu)
    {
        ResourceManager.freeGameObject(gu.gameObject);
        UnityEngine.Object.Destroy(gu.gameObject.GetComponent<GameUnitConnector>());
        gu.rpgUnit = null;
    }
}
