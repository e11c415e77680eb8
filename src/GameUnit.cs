/*
 * Describes a game unit by an id, a prefab name and an RPG unit type. The same class serves as a
 * stored blueprint and as live copies made from it. One kind of copy includes a scene object
 * linked back through a GameUnitConnector; the other kind has only its RPG data.
 */
using System.Xml.Serialization;
using UnityEngine;

public class GameUnit
{
	public string gameUnitID;
	public string prefabName;
	public string rpgUnitName;
	
	public RPGUnit rpgUnit;
	
	/// <summary>
	/// The scene object is kept out of XML serialization, so only the ids and the RPG data are
	/// written.
	/// </summary>
	[XmlIgnore]
	public GameObject gameObject;

    public GameUnit() {
	}
	
	public GameUnit(string unitID, string prefab, string rpg)
	{
		gameUnitID = unitID;
		prefabName = prefab;
		rpgUnitName = rpg;
	}
	
	public GameUnit cloneAndFill()
	{
        GameUnit newGameUnit = new GameUnit(gameUnitID, prefabName, rpgUnitName);
        newGameUnit.rpgUnit = new RPGUnit();
        newGameUnit.rpgUnit.init(rpgUnitName);
        
        // The prefab path is gameUnitsPath plus prefabName. The connector is attached so the scene
        // object can reach this unit and tick it each frame.
        newGameUnit.gameObject = ResourceManager.loadAndInstantiateGameObject(GameOptions.Self.gameUnitsPath + prefabName);
        newGameUnit.gameObject.AddComponent<GameUnitConnector>().gameUnit = newGameUnit;
        Debug.Log("Creato oggetto "+gameUnitID+" con GameUnitConnector");
        
        return newGameUnit;
	}
	
	public GameUnit cloneEmpty()
	{
		GameUnit newGameUnit = new GameUnit(gameUnitID, prefabName, rpgUnitName);
        
        newGameUnit.rpgUnit = new RPGUnit();
        newGameUnit.rpgUnit.init(rpgUnitName);
        
        return newGameUnit;
	}
	
	public void Update()
	{
		if (rpgUnit != null)
		{
			rpgUnit.Update();
		}
	}
	
	/// <summary>
	/// Reads a stat group by key from the RPG unit. When no RPG unit is attached, it logs an error
	/// and returns null.
	/// </summary>
	public StatGroup this[string key] {
		get {
			if (rpgUnit == null)
			{
				EvilLogger.log("No RPGUnit attached, check it! (game unit: "+gameUnitID+" )",LogMode.error);
				return null;
			}
			return rpgUnit.objectStats[key];
		}
	}
}
