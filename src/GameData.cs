/*
 * Keeps the saved game in PlayerPrefs through a few typed helpers and mirrors the club-mode and
 * card tables in static arrays. Single values go straight through Read and Save pairs that supply
 * a default when the key is absent, while tables go through ReadInts and SaveInts. A static array
 * changes only when its Read method runs, a reset replaces it, or a caller edits it directly.
 * Storage and memory can therefore differ: ResetClubModeTables writes storage alone, and an edited
 * card array persists only after SaveMyBuyedCapicityCard.
 */
using UnityEngine;
using System;

/// <summary>
/// The saved game: every value lives in PlayerPrefs under a key named after it (bools as 0/1,
/// arrays as comma-separated text under the array's own name). A Read of a table fills its static
/// array; with nothing stored the tables hold zeros, rankings in team order and home/away
/// alternating.
/// </summary>
public class GameData
{
	/// <summary>
	/// Sizes every club-mode table: one slot per team of the 32-team league, and in the fixture
	/// tables one slot per round index.
	/// </summary>
	private const int TeamNumber = 32;

	/// <summary>
	/// Starting balances that ReadMySumCoins and ReadMySumPoints return when nothing has been saved
	/// yet.
	/// </summary>
	public const int My_Sum_Coins_Default_Value = 500;
	public const int My_Sum_Points_Default_Value = 5;
	public const int Club_Mode_Buy_Player_Number_Default_Value = 0;

	// Club mode fixtures: index = round (0 unused, 1..31)
	public static bool[] Club_We_Is_Home_Field = new bool[TeamNumber];
	public static int[] Club_We_Score_My = new int[TeamNumber];
	public static int[] Club_We_Score_Opp = new int[TeamNumber];

	// Club mode standings: index = team
	public static int[] club_mode_W = new int[TeamNumber];
	public static int[] club_mode_D = new int[TeamNumber];
	public static int[] club_mode_L = new int[TeamNumber];
	public static int[] club_mode_GF = new int[TeamNumber];
	public static int[] club_mode_GA = new int[TeamNumber];
	public static int[] club_mode_team_current_ranking = new int[TeamNumber];
	public static int[] club_mode_team_last_ranking = new int[TeamNumber];
	// index = rank - 1, value = team
	public static int[] club_mode_current_ranking = new int[TeamNumber];

	/// <summary>
	/// Eighteen card counts. ReadMyBuyedCapicityCard and ResetMyBuyedCapicityCard replace this
	/// array instead of filling it, so a reference taken before either call no longer sees the
	/// current values.
	/// </summary>
	public static int[] My_Buyed_Capicity_Card = new int[18];

	/// <summary>
	/// Team numbers of the league: index 0 is the player's club, index i its opponent in round i.
	/// Unless stored, the player's club then the other teams in order.
	/// </summary>
	public static int[] Club_Team_Group
	{
		// Each get reads storage and builds a new array, so changes to the returned array are
		// never saved. The club number is read first because the default depends on it: with club
		// 3 the default is 3, 0, 1, 2, 4, 5 ... 31. Teams below the club move up one slot and
		// teams above keep theirs, so for a club number from 0 to 31 each team appears once.
		get
		{
			int my = ReadMyClubTeamNumber();
			return ReadInts(nameof(Club_Team_Group), TeamNumber, i => i == 0 ? my : (i <= my ? i - 1 : i));
		}
	}

	/// <summary>
	/// Always returns exactly length ints, taking defaultValue(i) for each slot that is missing or
	/// blank and ignoring extra stored entries. With no key the empty text splits into one blank
	/// part, so every slot gets its default. Example: "3,,5" with length 4 and zero defaults gives
	/// 3, 0, 5, 0. Text that is not an integer makes int.Parse throw a FormatException.
	/// </summary>
	private static int[] ReadInts(string key, int length, Func<int, int> defaultValue)
	{
		string[] parts = PlayerPrefs.GetString(key, "").Split(',');
		int[] values = new int[length];
		for (int i = 0; i < length; i++)
		{
			values[i] = i < parts.Length && parts[i].Trim() != "" ? int.Parse(parts[i]) : defaultValue(i);
		}
		return values;
	}

	/// <summary>
	/// The table keys come from nameof, so renaming a field moves its data to a new key, and saves
	/// written under the old name then read as defaults.
	/// </summary>
	private static void SaveInts(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
	}

	/// <summary>
	/// Any stored value other than 1 reads as false; the default applies only when the key is
	/// absent.
	/// </summary>
	private static bool ReadBool(string key, bool defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	private static void SaveBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	// Coins and points
	public static int ReadMySumCoins() { return PlayerPrefs.GetInt("MySumCoins", My_Sum_Coins_Default_Value); }
	public static void SaveMySumCoins(int value) { PlayerPrefs.SetInt("MySumCoins", value); }
	public static int ReadMySumPoints() { return PlayerPrefs.GetInt("MySumPoints", My_Sum_Points_Default_Value); }
	public static void SaveMySumPoints(int value) { PlayerPrefs.SetInt("MySumPoints", value); }

	public static void ReadMyBuyedCapicityCard() { My_Buyed_Capicity_Card = ReadInts(nameof(My_Buyed_Capicity_Card), 18, i => 0); }
	public static void SaveMyBuyedCapicityCard() { SaveInts(nameof(My_Buyed_Capicity_Card), My_Buyed_Capicity_Card); }
	public static void ResetMyBuyedCapicityCard()
	{
		My_Buyed_Capicity_Card = new int[18];
		// Writes the zeroed array at once, so storage matches memory after the reset.
		SaveMyBuyedCapicityCard();
	}

	// Settings
	public static bool ReadSettingSFX() { return ReadBool("SettingSFX", true); }
	public static bool ReadSettingTutorials() { return ReadBool("SettingTutorials", true); }
	/// <summary>
	/// Restores both settings to on by writing them, not by deleting the keys.
	/// </summary>
	public static void ResetSettings()
	{
		SaveBool("SettingSFX", true);
		SaveBool("SettingTutorials", true);
	}

	// Tutorials
	public static bool ReadTutorialStoreHasShown() { return ReadBool("TutorialStoreHasShown", false); }
	public static void SaveTutorialStoreHasShown(bool value) { SaveBool("TutorialStoreHasShown", value); }
	public static void SaveTutorialCareerHasShown(bool value) { SaveBool("TutorialCareerHasShown", value); }
	public static void SaveTutorialTeamManagementHasShown(bool value) { SaveBool("TutorialTeamManagementHasShown", value); }
	public static void SaveTutorialTransferHasShown(bool value) { SaveBool("TutorialTransferHasShown", value); }
	public static void SaveTutorialTranningHasShown(bool value) { SaveBool("TutorialTranningHasShown", value); }
	public static void SaveTutorialMySquadHasShown(bool value) { SaveBool("TutorialMySquadHasShown", value); }
	public static void SaveTutorialPlayingHasShown(bool value) { SaveBool("TutorialPlayingHasShown", value); }
	public static void SaveTutorialGroupHasShown(bool value) { SaveBool("TutorialGroupHasShown", value); }

	// Start
	public static bool ReadIsFirstTimeStartGame() { return ReadBool("IsFirstTimeStartGame", true); }
	public static void SaveIsFirstTimeStartGame(bool value) { SaveBool("IsFirstTimeStartGame", value); }
	public static bool ReadIsFirstTimeStartGameForEveryDayLogin() { return ReadBool("IsFirstTimeStartGameForEveryDayLogin", true); }
	public static void SaveIsFirstTimeStartGameForEveryDayLogin(bool value) { SaveBool("IsFirstTimeStartGameForEveryDayLogin", value); }
	public static void SaveIsFirstTimeStartGameForFackingLoading(bool value) { SaveBool("IsFirstTimeStartGameForFackingLoading", value); }
	public static void saveHasShowRate(bool value) { SaveBool("HasShowRate", value); }
	/// <summary>
	/// The enum is kept as its integer value.
	/// </summary>
	public static void SaveCurrentSelectWhichGameMode(GameMode value) { PlayerPrefs.SetInt("CurrentSelectWhichGameMode", (int)value); }

	// More games
	public static int ReadHasPlayedGameTimesForMoreGame() { return PlayerPrefs.GetInt("HasPlayedGameTimesForMoreGame", 0); }
	public static void SaveHasPlayedGameTimesForMoreGame(int value) { PlayerPrefs.SetInt("HasPlayedGameTimesForMoreGame", value); }
	public static bool ReadHasTouchedMoreGame() { return ReadBool("HasTouchedMoreGame", false); }
	public static void SaveHasTouchedMoreGame(bool value) { SaveBool("HasTouchedMoreGame", value); }

	// Limited-time offer
	public static bool ReadLimitedTimeHasShown() { return ReadBool("LimitedTimeHasShown", false); }
	public static void SaveLimitedTimeHasShown(bool value) { SaveBool("LimitedTimeHasShown", value); }
	public static bool ReadLimitedTimeHasCancel() { return ReadBool("LimitedTimeHasCancel", false); }
	public static void SaveLimitedTimeHasCancel(bool value) { SaveBool("LimitedTimeHasCancel", value); }

	// Login award
	public static long ReadAwardLastLoginTime() { return long.Parse(PlayerPrefs.GetString("AwardLastLoginTime", "0")); }
	public static void SaveAwardLastLoginTime(long value) { PlayerPrefs.SetString("AwardLastLoginTime", value.ToString()); }
	public static void SaveAwardHasContinuedLogin(int value) { PlayerPrefs.SetInt("AwardHasContinuedLogin", value); }

	// Club mode
	public static bool ReadIsFirstTimeChooseLeague() { return ReadBool("IsFirstTimeChooseLeague", true); }
	/// <summary>
	/// Defaults to team 0, which Club_Team_Group then places in slot 0 as the player's club when no
	/// group is stored.
	/// </summary>
	public static int ReadMyClubTeamNumber() { return PlayerPrefs.GetInt("MyClubTeamNumber", 0); }
	public static int ReadClubModePlayedSumNumber() { return PlayerPrefs.GetInt("ClubModePlayedSumNumber", 0); }
	public static void SaveClubModePlayedSumNumber(int value) { PlayerPrefs.SetInt("ClubModePlayedSumNumber", value); }
	public static void SaveClubModeBuyPlayerNumber(int value) { PlayerPrefs.SetInt("ClubModeBuyPlayerNumber", value); }
	public static void SaveClubModeHasRefreshedPlayer(bool value) { SaveBool("ClubModeHasRefreshedPlayer", value); }
	public static void SaveClubModeCalculateAIAddPropertiesScores(int value) { PlayerPrefs.SetInt("ClubModeCalculateAIAddPropertiesScores", value); }
	public static void SaveClubCurrentLoseOrDrawNumber(int value) { PlayerPrefs.SetInt("ClubCurrentLoseOrDrawNumber", value); }

	public static void ReadClubWeIsHomeField()
	{
		// The i % 2 default makes odd rounds home and even rounds away; a stored value other than
		// 1 reads as away.
		int[] home = ReadInts(nameof(Club_We_Is_Home_Field), TeamNumber, i => i % 2);
		Club_We_Is_Home_Field = Array.ConvertAll(home, h => h == 1);
	}
	public static void ReadClubWeScoreMy() { Club_We_Score_My = ReadInts(nameof(Club_We_Score_My), TeamNumber, i => 0); }
	public static void ReadClubWeScoreOpp() { Club_We_Score_Opp = ReadInts(nameof(Club_We_Score_Opp), TeamNumber, i => 0); }
	public static void ReadClubModeW() { club_mode_W = ReadInts(nameof(club_mode_W), TeamNumber, i => 0); }
	public static void ReadClubModeD() { club_mode_D = ReadInts(nameof(club_mode_D), TeamNumber, i => 0); }
	public static void ReadClubModeL() { club_mode_L = ReadInts(nameof(club_mode_L), TeamNumber, i => 0); }
	public static void ReadClubModeGF() { club_mode_GF = ReadInts(nameof(club_mode_GF), TeamNumber, i => 0); }
	public static void ReadClubModeGA() { club_mode_GA = ReadInts(nameof(club_mode_GA), TeamNumber, i => 0); }
	/// <summary>
	/// Identity defaults: rank 1 holds team 0, rank 2 holds team 1, and so on, and each team starts
	/// ranked by its own number.
	/// </summary>
	public static void ReadClubModeCurrentRanking() { club_mode_current_ranking = ReadInts(nameof(club_mode_current_ranking), TeamNumber, i => i); }
	public static void ReadClubModeTeamCurrentRanking() { club_mode_team_current_ranking = ReadInts(nameof(club_mode_team_current_ranking), TeamNumber, i => i); }
	public static void ReadClubModeLastRanking() { club_mode_team_last_ranking = ReadInts(nameof(club_mode_team_last_ranking), TeamNumber, i => i); }

	/// <summary>
	/// Writes the club-mode tables with their empty-season values: no results, home and away
	/// alternating, rankings in team order. Club_Team_Group is left to follow the player's club.
	/// </summary>
	public static void ResetClubModeTables()
	{
		// Writes storage only; the static arrays keep their old contents until the matching Read
		// methods run again.
		int[] zero = new int[TeamNumber];
		int[] order = new int[TeamNumber];
		int[] home = new int[TeamNumber];
		for (int i = 0; i < TeamNumber; i++)
		{
			order[i] = i;
			home[i] = i % 2;
		}
		SaveInts(nameof(Club_We_Is_Home_Field), home);
		foreach (string key in new string[] { nameof(Club_We_Score_My), nameof(Club_We_Score_Opp), nameof(club_mode_W), nameof(club_mode_D), nameof(club_mode_L), nameof(club_mode_GF), nameof(club_mode_GA) })
		{
			SaveInts(key, zero);
		}
		foreach (string key in new string[] { nameof(club_mode_current_ranking), nameof(club_mode_team_current_ranking), nameof(club_mode_team_last_ranking) })
		{
			SaveInts(key, order);
		}
	}

	// World cup
	public static bool ReadIsFirstTimeChooseWorldCup() { return ReadBool("IsFirstTimeChooseWorldCup", true); }
	public static void ResetFirstTimeChooserWorldCupTeam() { SaveBool("IsFirstTimeChooseWorldCup", true); }
	/// <summary>
	/// Sets both first-time flags back to true, so ReadIsFirstTimeChooseLeague and
	/// ReadIsFirstTimeChooseWorldCup return true again.
	/// </summary>
	public static void ResetFirstTimeChooseLeagueOrWorldCupTeam()
	{
		SaveBool("IsFirstTimeChooseLeague", true);
		ResetFirstTimeChooserWorldCupTeam();
	}
	/// <summary>
	/// The progress is stored as the enum's integer and cast straight back; Progress_32 is returned
	/// when nothing is stored.
	/// </summary>
	public static WorldCupProgress ReadWorldCupCountryCurrentProgress() { return (WorldCupProgress)PlayerPrefs.GetInt("WorldCupCountryCurrentProgress", (int)WorldCupProgress.Progress_32); }
	public static bool ReadWorldCupHasSplitGroup() { return ReadBool("WorldCupHasSplitGroup", false); }
	public static void SaveWorldCupHasSplitGroup(bool value) { SaveBool("WorldCupHasSplitGroup", value); }

	/// <summary>
	/// A new split starts a new cup at its group stage. The groups themselves belong to the group
	/// stage screens of the larger game, which this program does not hold.
	/// </summary>
	public static void ReSplitGroupWorldCup()
	{
		PlayerPrefs.SetInt("WorldCupCountryCurrentProgress", (int)WorldCupProgress.Progress_32);
	}

	public static void ResetWorldCupParameter()
	{
		// Puts the progress back to Progress_32 and clears the split flag, so
		// ReadWorldCupHasSplitGroup returns false until a new split is saved.
		ReSplitGroupWorldCup();
		SaveWorldCupHasSplitGroup(false);
	}
}
