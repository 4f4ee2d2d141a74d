using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Texts by key from Resources/TextTable.txt, one key=text a line, loaded on first use.
/// </summary>
public static class TextTable {
	private static Dictionary<string, string> table = null;

	/// <summary>
	/// A key that the table lacks gives the key back.
	/// </summary>
	public static string GetText (string key) {
		if (table == null) {
			table = new Dictionary<string, string>();
			TextAsset asset = Resources.Load("TextTable") as TextAsset;
			if (asset != null) {
				foreach (string line in asset.text.Split('\n')) {
					int i = line.IndexOf('=');
					if (i > 0)
						table[line.Substring(0, i)] = line.Substring(i + 1).TrimEnd('\r');
				}
			}
		}

		string text;
		if (key != null && table.TryGetValue(key, out text))
			return text;
		return key;
	}
}
