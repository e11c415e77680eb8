/// <summary>
/// The rules of a unit type are the Lua functions createRPGUnit_&lt;name&gt; and
/// updateRPGUnit_&lt;name&gt;, each given the unit's stats.
/// </summary>
public class RPGUnit
{
	public string rpgUnitName;
	public StatsContainer objectStats;

	/// <summary>
	/// Parameterless constructor required by XmlSerializer.
	/// </summary>
	public RPGUnit()
	{
		objectStats = new StatsContainer();
	}

	public void init(string name)
	{
		rpgUnitName = name;
		LuaManager.executeFunctionIfExists("createRPGUnit_" + name, new object[]{objectStats});
	}

	public void Update()
	{
		LuaManager.executeFunctionIfExists("updateRPGUnit_" + rpgUnitName, new object[]{objectStats});
	}
}
