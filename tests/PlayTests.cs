using System;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	static readonly Vector3 SlidDown = new Vector3(0f, -5f, 1f);

	void StartRun()
	{
		Tap(Manager.m_MenuMain.TapToPlay);
		GamePlayer.GamePlayerPlayerState = PlayerState.Running;
	}

	// A death in the run: the revive menu shows over the HUD
	void Die()
	{
		GamePlayer.GamePlayerPlayerState = PlayerState.Dead;
		Manager.ShowMenu(Manager.m_MenuResurrection, true);
		Run(0.5f);
	}

	// The first show runs a 6 s loading bar, then the buttons slide in; each button slides
	// them out and opens its screen; the gem video pays a gem; the mystery-card video opens the
	// card; back saves and asks whether to quit, and YES closes the menu
	[Fact]
	public void MainMenuLoadsThenOpensItsScreens()
	{
		StartGame(false);
		MenuMain2 main = Manager.m_MenuMain;
		Assert.True(main.Preloader.activeSelf);
		Assert.Equal(SlidDown, main.ShopObject.transform.localPosition);
		Run(3f);
		Assert.InRange(main.LoadingBar.ClipRect.width, 0.74f, 0.76f);
		Assert.True(main.LoadingBar.gameObject.activeSelf);
		Run(3.5f);
		Assert.False(main.Preloader.activeSelf);
		Assert.False(main.LoadingBar.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, main.ShopObject.transform.localPosition);
		Assert.True(main.FreeStuff.gameObject.activeSelf);

		tk2dUIItem[] buttons = { main.Settings, main.Daily, main.Friends, main.Characters, main.Shop, main.WhatsNewButton, main.ResourcePackButton };
		IMenu[] screens = { Manager.m_MenuSettings, Manager.m_MenuMissions, Manager.m_MenuFriends, Manager.m_MenuCharacterSelect, Manager.m_MenuShop, Manager.m_MenuMonthlyPopup, Manager.m_MenuDaredevilPopup };
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].Tap();
			Run(0.2f);
			Assert.Same(main, Manager.CurrentMenu);
			Run(0.8f);
			Assert.Same(screens[i], Manager.CurrentMenu);
			Assert.Equal(SlidDown, main.ShopObject.transform.localPosition);
			Back();
			Assert.Same(main, Manager.CurrentMenu);
			Assert.Equal(Vector3.zero, main.ShopObject.transform.localPosition);
			Assert.Equal(1f, main.TapToPlayObject.GetComponent<TweenAlpha>().value);
		}

		Tap(main.FreeStuff);
		Assert.Equal("You earned 1 Gem(s)!", AVMsgBox.Message);
		Assert.Equal(1, GameData.GemsToSpend);
		Assert.Equal(1, PlayerData.Gems);
		Answer(AVMsgBoxResponse.OK);
		// The day's last gem videos: the menu shows no gem button when it next shows
		for (int i = 1; i < 5; i++)
		{
			Tap(main.FreeStuff);
			Answer(AVMsgBoxResponse.OK);
		}
		Tap(main.MysteryCards);
		Assert.Same(Manager.m_MenuMysteryCard, Manager.CurrentMenu);
		Back();
		Assert.False(main.FreeStuff.gameObject.activeSelf);

		Back();
		Assert.Equal("Are You Sure?", AVMsgBox.Title);
		Assert.EndsWith("Are you sure you want to quit?", AVMsgBox.Message);
		Assert.Equal(5, PlayerPrefs.GetInt("Gems"));
		Answer(AVMsgBoxResponse.YES);
		Assert.Null(Manager.CurrentMenu);
		Assert.False(main.IsPanelShowing());
		Assert.False(MenuMain.ShownMenuBefore);
	}

	// NO in the quit dialog keeps the main menu up and working; Tap to play then
	// starts a run with the HUD over it
	[Fact]
	public void NoInTheQuitDialogKeepsTheMainMenu()
	{
		StartGame();
		MenuMain2 main = Manager.m_MenuMain;
		Back();
		Answer(AVMsgBoxResponse.NO);
		Assert.Same(main, Manager.CurrentMenu);
		Assert.True(main.IsPanelShowing());
		Assert.True(MenuMain.ShownMenuBefore);
		Assert.Equal(Vector3.zero, main.ShopObject.transform.localPosition);

		Tap(main.TapToPlay);
		Assert.Same(Manager.m_MenuPlay, Manager.CurrentMenu);
		Assert.True(main.IsPanelShowing());
		Assert.Equal(GameState.Playing, GameData.GameState);
		Assert.Equal(1, PlayerPrefs.GetInt("NumTimesPlayed"));
		Assert.Equal(SlidDown, main.TapToPlayObject.transform.localPosition);
	}

	// The back key in a run pauses the game and its audio and shows the countdown, the
	// word, the daily prize and the missions; a skip asks, then takes 2500 coins a star; Resume
	// counts 3 s back into the run; Home asks, then ends the run back to the main menu
	[Fact]
	public void PauseSkipsResumesAndGoesHome()
	{
		Save(6000, 0);
		PlayerPrefs.SetInt("CompletedTutorial", 1);
		StartGame();
		MenuPause pause = Manager.m_MenuPause;
		StartRun();
		AwayFromTheMinute();
		Back();
		Assert.Same(pause, Manager.CurrentMenu);
		Assert.Equal(GameState.Pause, GameData.GameState);
		Assert.False(AudioManager.Manager.Music.isPlaying);
		Assert.Matches(@"^\d\d:\d\d:\d\d$", pause.TimeRemaining.text);
		Assert.Equal(DailyTaskManager.Manager.GetCurrentWord().ToUpper(), pause.WODOutline.text);
		Assert.True(pause.WODHolder.activeSelf);
		Assert.Equal("WIN 250", pause.PrizeText.text);
		Assert.True(pause.PrizeCoin.activeSelf);
		Assert.False(pause.PrizeGem.activeSelf);
		Assert.Equal("Use 1 helmet", pause.MissionTabs[0].DescriptionText.text);
		Assert.Equal("0/50", pause.MissionTabs[2].ProgressText.text);
		Assert.True(pause.HomeObject.activeSelf);

		Tap(pause.MissionTabs[1].SkipMissionButton);
		Assert.Equal("Are you sure you want to skip this mission for 2500 Coins?", AVMsgBox.Message);
		Assert.Equal(6000, GameData.CoinsToSpend);
		Answer(AVMsgBoxResponse.YES);
		Assert.Equal(3500, GameData.CoinsToSpend);
		Assert.Equal(3500, PlayerPrefs.GetInt("Coins"));
		Assert.True(Mission.OneStarMissions[1].IsComplete);

		Tap(pause.ResumeButton);
		MenuPlay hud = Manager.m_MenuPlay;
		Assert.Same(hud, Manager.CurrentMenu);
		Assert.Equal("3", hud.CountdownLabel.text);
		Assert.Equal(GameState.Pause, GameData.GameState);
		Run(3f);
		Assert.Equal(GameState.Playing, GameData.GameState);
		Assert.True(AudioManager.Manager.Music.isPlaying);
		Assert.False(hud.CountdownLabel.gameObject.activeSelf);

		Back();
		Tap(pause.HomeButton);
		Assert.Equal("Main Menu", AVMsgBox.Title);
		Answer(AVMsgBoxResponse.YES);
		Assert.Same(Manager.m_MenuMain, Manager.CurrentMenu);
		Assert.False(hud.IsPanelShowing());
		Assert.Equal(GameState.MainMenu, GameData.GameState);
		Assert.Equal(PlayerState.Dead, GamePlayer.GamePlayerPlayerState);
	}

	// During the tutorial the pause menu hides Home, Shop and Settings; a watched video
	// (GameData.WatchingVid, as the video service sets it) closes it back into the run
	[Fact]
	public void PauseInTheTutorialHidesButtonsAndAVideoResumes()
	{
		StartGame();
		StartRun();
		Back();
		MenuPause pause = Manager.m_MenuPause;
		Assert.False(pause.HomeObject.activeSelf);
		Assert.False(pause.ShopObject.activeSelf);
		Assert.False(pause.SettingsObject.activeSelf);
		Assert.True(pause.ResumeObject.activeSelf);

		GameData.WatchingVid = true;
		Run(4f);
		Assert.False(GameData.WatchingVid);
		Assert.Same(Manager.m_MenuPlay, Manager.CurrentMenu);
		Assert.Equal(GameState.Playing, GameData.GameState);
	}

	// Each time the pause menu shows, its buttons slide in to their scene places
	// (blank scene objects rest at zero)
	[Fact]
	public void PauseButtonsSlideToTheirPlacesEachTime()
	{
		PlayerPrefs.SetInt("CompletedTutorial", 1);
		StartGame();
		StartRun();
		MenuPause pause = Manager.m_MenuPause;
		for (int i = 0; i < 2; i++)
		{
			Back();
			Assert.Equal(Vector3.zero, pause.ResumeObject.transform.localPosition);
			Assert.Equal(Vector3.zero, pause.SettingsObject.transform.localPosition);
			Tap(pause.ResumeButton);
			Run(3f);
		}
	}

	// A skip the player cannot pay for is refused after the question: no coins
	// taken, the mission stays open
	[Fact]
	public void MissionSkipIsRefusedWithoutTheCoins()
	{
		Save(2499, 0);
		StartGame();
		StartRun();
		Back();
		MissionTabObject tab = Manager.m_MenuPause.MissionTabs[2];
		Tap(tab.SkipMissionButton);
		Answer(AVMsgBoxResponse.YES);
		Assert.Equal(2499, GameData.CoinsToSpend);
		Assert.Equal(0, Mission.OneStarMissions[2].Progress);
		Assert.Equal(2, Mission.CurrentMissionC);
		Assert.Equal("0/50", tab.ProgressText.text);
		Assert.True(tab.SkipMissionButton.gameObject.activeSelf);
		Assert.Same(Manager.m_MenuPause, Manager.CurrentMenu);
	}

	// A skip that completes a mission ticks its tab and fills a star of the rank
	// bar; after the tab's one-second animation the slot shows its next mission
	[Fact]
	public void SkippedMissionTabMovesToTheNextMissionAfterItsAnimation()
	{
		Save(5000, 0);
		StartGame();
		StartRun();
		Back();
		MissionTabObject tab = Manager.m_MenuPause.MissionTabs[0];
		Tap(tab.SkipMissionButton);
		AVMsgBox.Answer(AVMsgBoxResponse.YES);
		Assert.True(tab.IsAnimating);
		Assert.True(tab.CompleteTick.activeSelf);
		Assert.False(tab.SkipMissionButton.gameObject.activeSelf);
		Assert.Equal("1/1", tab.ProgressText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("Mission_A"));
		Assert.Equal(1f / 3f, Manager.m_MissionComplete.RankBar.ClipRect.width, 3);

		Run(1.1f);
		Assert.False(tab.IsAnimating);
		Assert.Equal("Use 2 helmets", tab.DescriptionText.text);
		Assert.Equal("0/2", tab.ProgressText.text);
		Assert.False(tab.CompleteTick.activeSelf);
		Assert.True(tab.SkipMissionButton.gameObject.activeSelf);
	}

	// The first death offers the free revive, later ones Save me for gems; Tap to skip
	// ends the run and goes on through the post-run popup to the death menu
	[Fact]
	public void ReviveFreeThenWithGemsThenSkipToDeath()
	{
		Save(0, 10);
		StartGame();
		StartRun();
		MenuResurrection menu = Manager.m_MenuResurrection;
		Die();
		Assert.True(menu.TutorialButton.activeSelf);
		Assert.False(menu.GemButton.activeSelf);
		Assert.Equal("10", menu.CurrentGems.text);
		Assert.True(GameAudioController.Instance.TimerSource.isPlaying);
		Tap(menu.ButtonTutorial);
		Assert.True(PlayerData.Revived);
		Assert.Same(Manager.m_MenuPlay, Manager.CurrentMenu);
		Assert.Equal(PlayerState.Running, GamePlayer.GamePlayerPlayerState);
		Assert.False(GameAudioController.Instance.TimerSource.isPlaying);

		Die();
		Assert.True(menu.GemButton.activeSelf);
		Assert.False(menu.TutorialButton.activeSelf);
		Assert.Equal("1", menu.GemsCostTextFront.text);
		Tap(menu.ButtonTutorial);
		Assert.Same(menu, Manager.CurrentMenu);
		Tap(menu.ButtonSaveMe);
		Assert.Equal(9, GameData.GemsToSpend);
		Assert.Same(Manager.m_MenuPlay, Manager.CurrentMenu);
		Assert.Equal(PlayerState.Running, GamePlayer.GamePlayerPlayerState);

		Die();
		Tap(menu.TapToSkip);
		Assert.Same(Manager.m_MenuFacebookPopup, Manager.CurrentMenu);
		Tap(Manager.m_MenuFacebookPopup.CloseButton);
		Assert.Same(Manager.m_MenuDeath, Manager.CurrentMenu);
		Assert.False(menu.IsPanelShowing());
		Assert.Equal(PlayerState.Dead, GamePlayer.GamePlayerPlayerState);
		Assert.Equal(GameState.MainMenu, GameData.GameState);
		Assert.Equal(9, GameData.GemsToSpend);
	}

	// At the first death the free revive's countdown, left alone, runs out and ends
	// the run through the post-run popup
	[Fact]
	public void FirstReviveCountdownRunsOutToDeath()
	{
		StartGame();
		StartRun();
		Die();
		Run(3f);
		Assert.Same(Manager.m_MenuFacebookPopup, Manager.CurrentMenu);
		Assert.False(Manager.m_MenuResurrection.IsPanelShowing());
		Assert.False(PlayerData.Revived);
	}

	// The gem price doubles with each revive bought this run (1, 2, 4, then 8);
	// Save me with too few gems does nothing, and the countdown then runs out, after a high score
	// through the post-run popup to the high-score menu
	[Fact]
	public void RevivePriceDoublesWithEachReviveBought()
	{
		Save(0, 7);
		PlayerPrefs.SetInt("Revived", 1);
		StartGame();
		StartRun();
		MenuResurrection menu = Manager.m_MenuResurrection;
		int[] gemsLeft = { 6, 4, 0 };
		for (int i = 0; i < gemsLeft.Length; i++)
		{
			Die();
			Assert.Equal((1 << i).ToString(), menu.GemsCostTextFront.text);
			Tap(menu.ButtonSaveMe);
			Assert.Equal(gemsLeft[i], GameData.GemsToSpend);
			Assert.Same(Manager.m_MenuPlay, Manager.CurrentMenu);
		}
		Die();
		Assert.Equal("8", menu.GemsCostTextFront.text);
		Tap(menu.ButtonSaveMe);
		Assert.Same(menu, Manager.CurrentMenu);
		GameData.ScoreOnRun = 100;
		Run(3f);
		Assert.Same(Manager.m_MenuFacebookPopup, Manager.CurrentMenu);
		Tap(Manager.m_MenuFacebookPopup.CloseButton);
		Assert.Same(Manager.m_MenuHighScore, Manager.CurrentMenu);
		Assert.Equal(0, GameData.GemsToSpend);
		Assert.Equal(3, GameData.BoughtResurrectionsThisRun);
	}

	// The holiday popup shows the store's price, the tokens of the maximum and the days
	// left until Christmas; Buy logs; Close closes it, and so does buying the bundle
	[Fact]
	public void SantaPopupShowsItsOfferAndCloses()
	{
		AVAppConstants.InAppPurchase bundle = AVAppConstants.InAppPurchases[10];
		bundle.Price = "$4.99";
		SantaToken.Instance.CurrentTokens = 7;
		StartGame();
		MenuSantaPopup popup = Manager.m_MenuSantaPopup;
		Manager.ShowMenu(popup, true);
		Run(0.5f);
		DateTime today = DateTime.Today;
		DateTime christmas = new DateTime(today.Year, 12, 25);
		if (christmas < today)
		{
			christmas = christmas.AddYears(1);
		}
		Assert.Equal("$4.99", popup.PriceFront.text);
		Assert.Equal("7/25", popup.BoxAmountFront.text);
		Assert.Equal("ONLY " + (christmas - today).Days + " DAYS REMAINING!", popup.TimeRemainFront.text);
		Assert.Equal(Vector3.one, popup.Holder.transform.localScale);

		Tap(popup.BuyButton);
		Assert.Contains("Santa|Buy||1", GoogleAnalytics.Instance.Events);
		Assert.Same(popup, Manager.CurrentMenu);
		Tap(popup.CloseButton);
		Assert.Same(Manager.m_MenuMain, Manager.CurrentMenu);
		Assert.False(popup.IsPanelShowing());

		Manager.ShowMenu(popup, true);
		Run(0.5f);
		AVInAppStore.ReportPurchase(bundle.Id);
		Run(0.5f);
		Assert.Same(Manager.m_MenuMain, Manager.CurrentMenu);
		Assert.False(popup.IsPanelShowing());
	}
}
