using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh install: no objects, no saved values, no open dialog.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected const float FRAME = 1f / 30f;
	protected NMenuManager Manager;

	protected GameTest()
	{
		Reset();
	}

	public void Dispose()
	{
		Reset();
	}

	static void Reset()
	{
		if (AVMsgBox.IsShowingDialog())
		{
			AVMsgBox.Answer(AVMsgBoxResponse.NO);
		}
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		MenuMain.ShownMenuBefore = false;
		AnimationSpeedController.AnimationPauseList.Clear();
		GameData.GameState = GameState.MainMenu;
		GameData.UpdateTimeMultiplier = 1f;
		GameData.TutorialSpeed = 1f;
		GameData.CurrentSubTheme = enCellSubTheme.City;
		GameData.ResetRun();
		GameData.CanUseHelmet = false;
		// No store price until a test gives one
		foreach (AVAppConstants.InAppPurchase purchase in AVAppConstants.InAppPurchases)
		{
			purchase.Price = string.Empty;
		}
	}

	/// <summary>
	/// Builds the scene, starts it and lets the main menu finish its loading bar.
	/// </summary>
	protected NMenuManager StartGame(bool pastLoading = true)
	{
		Manager = Scene.Build();
		Run(pastLoading ? 7f : FRAME);
		return Manager;
	}

	protected static void Run(float seconds)
	{
		for (float t = 0f; t < seconds - 1e-4f; t += FRAME)
		{
			Engine.Frame(FRAME);
		}
	}

	// A tap on a button the player can see, then a second for the menus' slides
	protected static void Tap(tk2dUIItem button)
	{
		if (button.gameObject.activeInHierarchy)
			button.Tap();
		Run(1f);
	}

	protected void Back()
	{
		Input.PressKey(KeyCode.Escape);
		Run(1f);
	}

	protected static void Answer(AVMsgBoxResponse response)
	{
		Assert.True(AVMsgBox.IsShowingDialog());
		AVMsgBox.Answer(response);
		Run(1f);
	}

	// The countdowns to midnight draw only when their seconds differ from 0, which they don't
	// while the clock's seconds are at 59: keep the first frames off that second
	protected static void AwayFromTheMinute()
	{
		while (DateTime.Now.Second >= 58)
		{
			System.Threading.Thread.Sleep(100);
		}
	}

	// Sets the saved balances before the start loads them
	protected static void Save(int coins, int gems)
	{
		PlayerPrefs.SetInt("Coins", coins);
		PlayerPrefs.SetInt("Gems", gems);
	}
}
