using System;
using UnityEngine;

/// <summary>
/// The player's saved values, kept through PlayerPrefs, and the price and reward tables.
/// </summary>
public static class PlayerData
{
	public static int Coins;
	public static int Gems;
	public static int CharacterSelected;
	public static int CharacterCostumeSelected;
	public static int BikeSelected;
	public static int Helmet;
	public static int DeathRocket;
	public static int SuperBoost;
	public static int Magnet;
	public static int Glider;
	public static int DoubleJump;
	public static int ScoreDoubler;
	public static int BestScore;
	public static bool Revived;
	public static bool CompletedTutorial;
	public static int FacebookLiked;
	public static int TwitterLiked;
	public static int SignedInToFacebook;
	public static int ShownMonthlyPopup;
	public static int NumTimesPlayed;
	public static bool ShowingNewDailyMissionTag;

	// Prices in coins
	public static int HelmetPrice = 500;
	public static int DeathRocketPrice = 1000;
	public static int SuperBoostPrice = 1500;
	public static int MysteryCardPrice = 2500;

	// One price per upgrade level; the lengths hold one more entry, for the top level
	public static int[] MagnetPrices = { 500, 1000, 2000, 4000, 8000 };
	public static int[] GliderPrices = { 500, 1000, 2000, 4000, 8000 };
	public static int[] DoubleJumpPrices = { 500, 1000, 2000, 4000, 8000 };
	public static int[] ScoreDoublerPrices = { 500, 1000, 2000, 4000, 8000 };
	public static float[] MagnetLengths = { 10f, 12f, 14f, 16f, 18f, 20f };
	public static float[] GliderLengths = { 10f, 12f, 14f, 16f, 18f, 20f };
	public static float[] DoubleJumpLengths = { 10f, 12f, 14f, 16f, 18f, 20f };
	public static float[] ScoreDoublerLengths = { 10f, 12f, 14f, 16f, 18f, 20f };

	// One prize per day of the daily streak; a negative value is paid in gems
	public static int[] DailyRewards = { 250, 500, 750, -1, 1000, 1500, -5 };

	// Free gem videos allowed per day
	private const int GEM_VIDEOS_PER_DAY = 5;

	public static void SaveAll()
	{
		PlayerPrefs.SetInt("Coins", Coins);
		PlayerPrefs.SetInt("Gems", Gems);
		PlayerPrefs.SetInt("CharacterSelected", CharacterSelected);
		PlayerPrefs.SetInt("CharacterCostumeSelected", CharacterCostumeSelected);
		PlayerPrefs.SetInt("BikeSelected", BikeSelected);
		PlayerPrefs.SetInt("Helmet", Helmet);
		PlayerPrefs.SetInt("DeathRocket", DeathRocket);
		PlayerPrefs.SetInt("SuperBoost", SuperBoost);
		PlayerPrefs.SetInt("Magnet", Magnet);
		PlayerPrefs.SetInt("Glider", Glider);
		PlayerPrefs.SetInt("DoubleJump", DoubleJump);
		PlayerPrefs.SetInt("ScoreDoubler", ScoreDoubler);
		PlayerPrefs.SetInt("BestScore", BestScore);
		PlayerPrefs.SetInt("Revived", Revived ? 1 : 0);
		PlayerPrefs.SetInt("CompletedTutorial", CompletedTutorial ? 1 : 0);
		PlayerPrefs.SetInt("FacebookLiked", FacebookLiked);
		PlayerPrefs.SetInt("TwitterLiked", TwitterLiked);
		PlayerPrefs.SetInt("SignedInToFacebook", SignedInToFacebook);
		PlayerPrefs.SetInt("ShownMonthlyPopup", ShownMonthlyPopup);
		PlayerPrefs.SetInt("NumTimesPlayed", NumTimesPlayed);
		PlayerPrefs.SetInt("ShowingNewDailyMissionTag", ShowingNewDailyMissionTag ? 1 : 0);
		Mission.Save();
		PlayerPrefs.Save();
	}

	public static void Load()
	{
		Coins = PlayerPrefs.GetInt("Coins", 0);
		Gems = PlayerPrefs.GetInt("Gems", 0);
		CharacterSelected = PlayerPrefs.GetInt("CharacterSelected", 0);
		CharacterCostumeSelected = PlayerPrefs.GetInt("CharacterCostumeSelected", 0);
		BikeSelected = PlayerPrefs.GetInt("BikeSelected", 0);
		Helmet = PlayerPrefs.GetInt("Helmet", 0);
		DeathRocket = PlayerPrefs.GetInt("DeathRocket", 0);
		SuperBoost = PlayerPrefs.GetInt("SuperBoost", 0);
		Magnet = PlayerPrefs.GetInt("Magnet", 0);
		Glider = PlayerPrefs.GetInt("Glider", 0);
		DoubleJump = PlayerPrefs.GetInt("DoubleJump", 0);
		ScoreDoubler = PlayerPrefs.GetInt("ScoreDoubler", 0);
		BestScore = PlayerPrefs.GetInt("BestScore", 0);
		Revived = PlayerPrefs.GetInt("Revived", 0) == 1;
		CompletedTutorial = PlayerPrefs.GetInt("CompletedTutorial", 0) == 1;
		FacebookLiked = PlayerPrefs.GetInt("FacebookLiked", 0);
		TwitterLiked = PlayerPrefs.GetInt("TwitterLiked", 0);
		SignedInToFacebook = PlayerPrefs.GetInt("SignedInToFacebook", 0);
		ShownMonthlyPopup = PlayerPrefs.GetInt("ShownMonthlyPopup", 0);
		NumTimesPlayed = PlayerPrefs.GetInt("NumTimesPlayed", 0);
		ShowingNewDailyMissionTag = PlayerPrefs.GetInt("ShowingNewDailyMissionTag", 0) == 1;
		Mission.Load();
	}

	/// <summary>
	/// Stores an int scrambled with a mask made from its key, so the saved text is not the number.
	/// </summary>
	public static void SetIntSecure(string key, int value)
	{
		PlayerPrefs.SetString(key, Convert.ToBase64String(BitConverter.GetBytes(value ^ KeyMask(key))));
	}

	/// <summary>
	/// Reads an int stored by SetIntSecure; 0 when the key is missing or does not read back.
	/// </summary>
	public static int GetIntSecure(string key)
	{
		string stored = PlayerPrefs.GetString(key, string.Empty);
		byte[] bytes;
		try
		{
			bytes = Convert.FromBase64String(stored);
		}
		catch (FormatException)
		{
			return 0;
		}
		return bytes.Length == 4 ? BitConverter.ToInt32(bytes, 0) ^ KeyMask(key) : 0;
	}

	private static int KeyMask(string key)
	{
		int mask = 0x5A3C96E1;
		foreach (char c in key)
		{
			mask = mask * 31 + c;
		}
		return mask;
	}

	public static bool CanShowGemVideo()
	{
		return PlayerPrefs.GetInt(GemVideoKey(), 0) < GEM_VIDEOS_PER_DAY;
	}

	public static void GemVideoWatched()
	{
		PlayerPrefs.SetInt(GemVideoKey(), PlayerPrefs.GetInt(GemVideoKey(), 0) + 1);
	}

	private static string GemVideoKey()
	{
		return "GemVideos" + DateTime.Today.ToString("yyyyMMdd");
	}
}

/// <summary>
/// The holiday tokens the player holds toward the holiday bundle.
/// </summary>
public class SantaToken
{
	private static SantaToken s_Instance;

	public static SantaToken Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new SantaToken();
			}
			return s_Instance;
		}
	}

	public int MaxTokens = 25;

	public int CurrentTokens
	{
		get { return PlayerPrefs.GetInt("SantaTokens", 0); }
		set { PlayerPrefs.SetInt("SantaTokens", Mathf.Min(value, MaxTokens)); }
	}
}

public class MenuMain
{
	// Whether the main menu has been shown this session, so its loading bar runs only once
	public static bool ShownMenuBefore;
}
