// Replacement for the outside EncryptedPlayerPrefs script: the saved ints, kept in memory for
// the run. Not the real script.
using System.Collections.Generic;

public class EncryptedPlayerPrefs {
	public static string[] keys;
	static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

	// The int last set under key, 0 if none.
	public static int GetInt(string key)
	{
		int value;
		ints.TryGetValue(key, out value);
		return value;
	}

	public static void SetInt(string key, int value)
	{
		ints[key] = value;
	}
}
