using System.Collections.Generic;

/// <summary>
/// The game's console: the first word of a typed line picks the command, the rest is its parameter.
/// </summary>
public class Console
{
    public delegate void ConsoleCommand(string command, string param);

    private static Dictionary<string, ConsoleCommand> commands = new Dictionary<string, ConsoleCommand>();

    public static void registerCommand(string name, ConsoleCommand handler, string help)
    {
        commands[name] = handler;
    }

    public static void execute(string line)
    {
        line = line.Trim();
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string param = space < 0 ? "" : line.Substring(space + 1).Trim();

        ConsoleCommand handler;
        if (!commands.TryGetValue(command, out handler))
        {
            EvilLogger.log("Console: unknown command [" + command + "]", LogMode.error);
            return;
        }
        handler(command, param);
    }
}
