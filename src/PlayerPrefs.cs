/*
 * Wraps UnityEngine.PlayerPrefs in a global class of the same name. Every call forwards unchanged,
 * so game code that uses the bare name PlayerPrefs passes through here, and its behavior and
 * storage are the same as Unity's.
 */
using UnityEngine;

public class PlayerPrefs
{
    public static void DeleteAll()
    {
        // The full UnityEngine prefix is required. Inside this class the bare name PlayerPrefs
        // means the class itself, so an unqualified call would recurse.
        UnityEngine.PlayerPrefs.DeleteAll();
    }
    public static void DeleteKey(string key)
    {
        UnityEngine.PlayerPrefs.DeleteKey(key);
    }
    public static float GetFloat(string key)
    {
        return UnityEngine.PlayerPrefs.GetFloat(key);
    }
    /// <summary>
    /// The DefaultValue attribute only records a default as metadata. It does not make the
    /// parameter optional in C#, so callers must still pass a value.
    /// </summary>
    public static float GetFloat(string key, [UnityEngine.Internal.DefaultValue("0.0F")] float defaultValue)
    {
        return UnityEngine.PlayerPrefs.GetFloat(key, defaultValue);
    }
    public static int GetInt(string key)
    {
        return UnityEngine.PlayerPrefs.GetInt(key);
    }
    public static int GetInt(string key, [UnityEngine.Internal.DefaultValue("0")] int defaultValue)
    {
        return UnityEngine.PlayerPrefs.GetInt(key, defaultValue);
    }
    public static string GetString(string key)
    {
        return UnityEngine.PlayerPrefs.GetString(key);
    }
    public static string GetString(string key, [UnityEngine.Internal.DefaultValue("\"\"")] string defaultValue)
    {
        return UnityEngine.PlayerPrefs.GetString(key, defaultValue);
    }
    public static bool HasKey(string key)
    {
        return UnityEngine.PlayerPrefs.HasKey(key);
    }
    public static void Save()
    {
        UnityEngine.PlayerPrefs.Save();
    }
    public static void SetFloat(string key, float value)
    {
        UnityEngine.PlayerPrefs.SetFloat(key, value);
    }
    public static void SetInt(string key, int value)
    {
        UnityEngine.PlayerPrefs.SetInt(key, value);
    }
    public static void SetString(string key, string value)
    {
        UnityEngine.PlayerPrefs.SetString(key, value);
    }
}
