/*
 * Forwards each call unchanged to Unity's PlayerPrefs, to check for a key and to read or write
 * float and string values.
 */
using UnityEngine;

/// <summary>
/// The game's access to PlayerPrefs.
/// </summary>
public class EvilPlayerPrefs
{
    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static float GetFloat(string key)
    {
        // PlayerPrefs returns 0 for a key that was never set.
        return PlayerPrefs.GetFloat(key);
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
