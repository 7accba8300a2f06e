/*
 * Gathers the Play Games leaderboard and achievement IDs as named string constants.
 */
using GooglePlayGames.BasicApi;
using UnityEngine;


public static class GPGames
{
	/// <summary>
	/// Being const, each ID is copied into the calling code at compile time, so changing one means
	/// rebuilding whatever reads it.
	/// </summary>
	public const string leaderboard_total_wins = "YOUR_LEADERBOARD_TOTAL_WINS_ID";

	public const string achievement_triplets = "YOUR_ACHIEVEMENT_TRIPLETS_ID";
	public const string achievement_quadruplets = "YOUR_ACHIEVEMENT_QUADRUPLETS_ID";
	public const string achievement_sextuplets = "YOUR_ACHIEVEMENT_SEXTUPLETS_ID";
	public const string achievement_triple_1bar = "YOUR_ACHIEVEMENT_TRIPLE_1BAR_ID";
	public const string achievement_quintuplets = "YOUR_ACHIEVEMENT_QUINTUPLETS_ID";
	public const string achievement_6_evidences = "YOUR_ACHIEVEMENT_6_EVIDENCES_ID";
	public const string achievement_triple_2bar = "YOUR_ACHIEVEMENT_TRIPLE_2BAR_ID";
	public const string achievement_twins = "YOUR_ACHIEVEMENT_TWINS_ID";
	public const string achievement_12_evidences = "YOUR_ACHIEVEMENT_12_EVIDENCES_ID";
	public const string achievement_triple_police = "YOUR_ACHIEVEMENT_TRIPLE_POLICE_ID";
	public const string achievement_triple_3bar = "YOUR_ACHIEVEMENT_TRIPLE_3BAR_ID";
	public const string achievement_triple_7 = "YOUR_ACHIEVEMENT_TRIPLE_7_ID";
	public const string achievement_full_evidences = "YOUR_ACHIEVEMENT_FULL_EVIDENCES_ID";
}
