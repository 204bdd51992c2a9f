// Stand-in for PlayerPrefsX, the array prefs: an int array kept in PlayerPrefs as one string.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static int[] GetIntArray (string key)
	{
		string s = PlayerPrefs.GetString (key);
		return s == "" ? new int[0] : s.Split (',').Select (int.Parse).ToArray ();
	}

	/// <summary>size copies of value when the key is missing.</summary>
	public static int[] GetIntArray (string key, int value, int size)
	{
		return PlayerPrefs.HasKey (key) ? GetIntArray (key) : Enumerable.Repeat (value, size).ToArray ();
	}

	public static bool SetIntArray (string key, int[] array)
	{
		PlayerPrefs.SetString (key, string.Join (",", array));
		return true;
	}
}
