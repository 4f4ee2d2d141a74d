/// <summary>
/// Knows what the player is focusing, to match held items against it.
/// </summary>
public static class MatchSystem {
	public static string currFocus = null;

	public static void Init () {
		currFocus = null;
	}

	/// <summary>
	/// True when both names are set and the same.
	/// </summary>
	public static bool CheckMatch (string item, string target, bool ignoreCase) {
		if (string.IsNullOrEmpty(item) || string.IsNullOrEmpty(target))
			return false;

		return string.Equals(item, target, ignoreCase ? System.StringComparison.OrdinalIgnoreCase : System.StringComparison.Ordinal);
	}
}
