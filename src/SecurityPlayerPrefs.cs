/*
 * Pass-through wrappers over Unity PlayerPrefs, adding long values, which PlayerPrefs has no type
 * for.
 */
using UnityEngine;

/// <summary>
/// The values that the game keeps on the phone between runs, kept in PlayerPrefs.
/// </summary>
public static class SecurityPlayerPrefs
{
    public static void SetString(string _key, string _value)
    {
        PlayerPrefs.SetString(_key, _value);
    }

    public static string GetString(string _key, string _default)
    {
        return PlayerPrefs.GetString(_key, _default);
    }

    public static void SetInt(string _key, int _value)
    {
        PlayerPrefs.SetInt(_key, _value);
    }

    public static int GetInt(string _key, int _default)
    {
        return PlayerPrefs.GetInt(_key, _default);
    }

    public static void SetLong(string _key, long _value)
    {
        // A long is stored as its decimal text, e.g. 5000000000 as "5000000000".
        PlayerPrefs.SetString(_key, _value.ToString());
    }

    public static long GetLong(string _key, long _default)
    {
        long value;
        // Falls back to the default when the key is missing or its text does not parse as a long.
        return long.TryParse(PlayerPrefs.GetString(_key, string.Empty), out value) ? value : _default;
    }
}
