/// <summary>
/// Gathers one leaderboard identifier and seven achievement identifiers as string constants, so
/// callers refer to them by field name instead of repeating the literals.
/// </summary>
public static class GPGSIds {

	/// <summary>
	/// As a const, each value is compiled into the code that reads it, so changing one requires
	/// rebuilding that code.
	/// </summary>
	public const string leaderboard_highest_level = "YOUR_LEADERBOARD_ID_HIGHEST_LEVEL";
	public const string achievement_field_level_31 = "YOUR_ACHIEVEMENT_ID_FIELD_LEVEL_31";
	public const string achievement_level_40 = "YOUR_ACHIEVEMENT_ID_LEVEL_40";
	public const string achievement_field_level_21 = "YOUR_ACHIEVEMENT_ID_FIELD_LEVEL_21";
	public const string achievement_level_30 = "YOUR_ACHIEVEMENT_ID_LEVEL_30";
	public const string achievement_field_level_11 = "YOUR_ACHIEVEMENT_ID_FIELD_LEVEL_11";
	public const string achievement_level_20 = "YOUR_ACHIEVEMENT_ID_LEVEL_20";
	public const string achievement_level_10 = "YOUR_ACHIEVEMENT_ID_LEVEL_10";
}
