using UnityEngine;

/// <summary>
/// Prints a log line through Debug.Log when its mode lies within GameOptions.EvilConsole_LogLEvel;
/// error ranks as Error, warning as Warning, info as Info and debug as DebugMessage.
/// </summary>
public class EvilLogger
{
    protected static EvilLogger _self;

    public static EvilLogger Self
    {
        get
        {
            if (_self == null)
            {
                _self = new EvilLogger();
            }

            return _self;
        }
    }

    public static void log(string text)
    {
        log(text, LogMode.info);
    }

    public static void log(string text, LogMode mode)
    {
        if (rank(mode) <= GameOptions.Self.EvilConsole_LogLEvel)
        {
            Debug.Log("[" + mode + "] " + text);
        }
    }

    public static void logSystemInfo()
    {
        log("Screen: " + Screen.width + "x" + Screen.height);
        log("Language: " + Application.systemLanguage);
        log("System: " + SystemInfo.operatingSystem);
    }

    private static ConsoleLogLevel rank(LogMode mode)
    {
        switch (mode)
        {
            case LogMode.error: return ConsoleLogLevel.Error;
            case LogMode.warning: return ConsoleLogLevel.Warning;
            case LogMode.info: return ConsoleLogLevel.Info;
            default: return ConsoleLogLevel.DebugMessage;
        }
    }
}
