using System;
using UnityEngine;

/// <summary>
/// The values of the session and of the run in play. The balances, stocks and levels are copied
/// from PlayerData by the start (NMenuManager) and written back by the menus that change them.
/// </summary>
public static class GameData
{
	public static enCellTheme CurrentTheme = enCellTheme.NewYork;
	public static enCellSubTheme CurrentSubTheme = enCellSubTheme.City;
	public static GameState GameState = GameState.MainMenu;

	public static float UpdateTimeMultiplier = 1f;
	public static float TutorialSpeed = 1f;
	public static float PlayerRunSpeed = 0f;
	public static int ScoreMultiplier = 1;

	// The run
	public static int CoinsCollectedOnRun;
	public static int ScoreOnRun;
	public static string CoinHUDString = "0";
	public static int BestScore;
	public static bool HitHighscore;
	public static int BoughtResurrectionsThisRun;
	public static int CharacterUsedOnRun;
	public static int CharacterCostumeUsedOnRun;
	public static int BikeUsedOnRun;
	public static int BikeCostumeUsedOnRun;
	public static int CurrentBikeCostume;

	// Balances, stocks and levels in play
	public static int CoinsToSpend;
	public static int GemsToSpend;
	public static int HelmetQuantity;
	public static int DeathRocketQuantity;
	public static int SuperBoostQuantity;
	public static int MagnetLevel;
	public static int GliderLevel;
	public static int DoubleJumpLevel;
	public static int ScoreDoublerLevel;

	public static float HelmetTimeRemaining;
	public static bool CanUseHelmet;
	public static bool WatchingVid;
	public static bool JustShownAd;

	/// <summary>
	/// Whole days from today until Christmas Day (next year's once this year's has passed).
	/// </summary>
	public static int DaysRemainOfChristmas
	{
		get
		{
			DateTime today = DateTime.Today;
			DateTime christmas = new DateTime(today.Year, 12, 25);
			if (christmas < today)
			{
				christmas = christmas.AddYears(1);
			}
			return (christmas - today).Days;
		}
	}

	public static void AddCoinsToRun(int amount)
	{
		CoinsCollectedOnRun += amount;
	}

	public static void AddScoreToRun(int amount)
	{
		ScoreOnRun += amount;
	}

	/// <summary>
	/// Clears the run's values for a new run.
	/// </summary>
	public static void ResetRun()
	{
		CoinsCollectedOnRun = 0;
		ScoreOnRun = 0;
		CoinHUDString = "0";
		HitHighscore = false;
		BoughtResurrectionsThisRun = 0;
		HelmetTimeRemaining = 0f;
	}
}

public enum GameState
{
	MainMenu,
	Playing,
	Pause
}

public enum PowerUpType
{
	Helmet
}

public enum PurchaseAttempt
{
	SUCCESSFUL_PURCHASE,
	NOT_ENOUGH_COINS
}
