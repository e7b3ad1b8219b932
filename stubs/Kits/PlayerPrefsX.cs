// Stand-in for the PlayerPrefsX script (ArrayPrefs2): bools and int arrays kept in PlayerPrefs, a
// bool as the int 1 or 0, an int array as its numbers joined by commas.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	/// <summary>The stored bool; false when nothing is stored.</summary>
	public static bool GetBool(string name)
	{
		return PlayerPrefs.GetInt(name) == 1;
	}

	public static bool GetBool(string name, bool defaultValue)
	{
		return PlayerPrefs.HasKey(name) ? GetBool(name) : defaultValue;
	}

	public static void SetBool(string name, bool value)
	{
		PlayerPrefs.SetInt(name, value ? 1 : 0);
	}

	/// <summary>The stored array; when nothing is stored, defaultSize slots of defaultValue.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
			return Enumerable.Repeat(defaultValue, Math.Max(0, defaultSize)).ToArray();
		string text = PlayerPrefs.GetString(key);
		return text.Length == 0 ? new int[0] : text.Split(',').Select(int.Parse).ToArray();
	}

	public static bool SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
		return true;
	}
}
