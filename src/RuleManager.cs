/// <summary>
/// The game rules are the Lua scripts of the RPG startup folder.
/// </summary>
public class RuleManager
{
    public static void loadRules()
    {
        LuaManager.executeRPGStartupScripts();
    }
}
