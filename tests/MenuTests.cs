using System;
using NorleLor;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static readonly int Today = (DateTime.Today - new DateTime(2000, 1, 1)).Days;

	static void SetDaily(int wordDay, string word, string progress, int days, int lastCompleted)
	{
		PlayerPrefs.SetInt("Daily_WordDay", wordDay);
		PlayerPrefs.SetString("Daily_Word", word);
		PlayerPrefs.SetString("Daily_Progress", progress);
		PlayerPrefs.SetInt("Daily_DaysCompleted", days);
		PlayerPrefs.SetInt("Daily_LastCompletedDay", lastCompleted);
	}

	void Open(IMenu menu)
	{
		Manager.ShowMenu(menu);
		Run(1f);
	}

	static void Click(ButtonEventHandler button)
	{
		button.gameObject.SendMessage("OnClick");
		Run(1f);
	}

	// The daily screen counts down to midnight, shows today's word and progress, the
	// rewards with ticks and the next prize; Missions opens the missions screen, Back pops
	[Fact]
	public void DailyTaskShowsTheDayAndOpensMissions()
	{
		SetDaily(Today, "bmx", "bm", 3, Today - 1);
		StartGame();
		MenuDailyTask daily = Manager.m_MenuDailyTask;
		AwayFromTheMinute();
		Open(daily);
		TimeSpan left = TimeSpan.Parse(daily.TimeRemainingLabel.text);
		Assert.Matches(@"^\d\d:\d\d:\d\d$", daily.TimeRemainingLabel.text);
		Assert.InRange((DateTime.Today.AddDays(1) - DateTime.Now - left).TotalSeconds, -2, 2);
		Assert.Equal("BMX", daily.WODOutline.text);
		Assert.Equal("BM", daily.WOD.text);
		Assert.Equal(-0.75f, daily.WODOutline.transform.localPosition.x, 3);
		Assert.Equal(daily.WODOutline.transform.localPosition, daily.WOD.transform.localPosition);
		Assert.True(daily.WODHolder.activeSelf);
		Assert.False(daily.DayCompleteHolder.activeSelf);
		Assert.Equal("250 COINS", daily.TaskPanels[0].Prize.text);
		Assert.Equal("1 GEMS", daily.TaskPanels[3].Prize.text);
		for (int i = 0; i < daily.TaskPanels.Length; i++)
		{
			Assert.Equal(i < 3, daily.TaskPanels[i].CompleteTick.activeSelf);
		}
		Assert.Equal("WIN 1", daily.Prize.text);
		Assert.True(daily.PrizeGem.activeSelf);
		Assert.False(daily.PrizeCoin.activeSelf);

		Tap(daily.MissionsButton);
		Assert.Same(Manager.m_MenuMissions, Manager.CurrentMenu);
		Assert.False(daily.IsPanelShowing());
		Back();
		Assert.Same(Manager.m_MenuMain, Manager.CurrentMenu);

		Open(daily);
		Tap(daily.BackButton);
		Assert.Same(Manager.m_MenuMain, Manager.CurrentMenu);
		Assert.True(Manager.m_MenuMain.IsPanelShowing());
		Assert.False(daily.IsPanelShowing());
	}

	// A completed day shows the day-complete view and the next prize in coins
	[Fact]
	public void DailyTaskShowsTheCompletedDay()
	{
		SetDaily(Today, "bmx", "bmx", 4, Today);
		StartGame();
		MenuDailyTask daily = Manager.m_MenuDailyTask;
		Open(daily);
		Assert.True(daily.DayCompleteHolder.activeSelf);
		Assert.False(daily.WODHolder.activeSelf);
		Assert.Equal("WIN 1000", daily.Prize.text);
		Assert.True(daily.PrizeCoin.activeSelf);
		Assert.False(daily.PrizeGem.activeSelf);
		Assert.True(daily.TaskPanels[3].CompleteTick.activeSelf);
		Assert.False(daily.TaskPanels[4].CompleteTick.activeSelf);
	}

	// A new day gives the new word with no progress and keeps a streak completed
	// yesterday; a missed day or a streak past the last reward starts again; the same day keeps all
	[Fact]
	public void DailyResetGivesANewWordAndRestartsABrokenStreak()
	{
		DailyTaskManager daily = DailyTaskManager.Manager;
		string word = "bmx ramp jump trick flip pedal wheel grind stunt spin".Split(' ')[Today % 10];
		SetDaily(Today - 1, "zzz", "zz", 3, Today - 1);
		daily.CheckForWordReset();
		Assert.Equal(word, PlayerPrefs.GetString("Daily_Word"));
		Assert.Equal("", PlayerPrefs.GetString("Daily_Progress"));
		Assert.Equal(Today, PlayerPrefs.GetInt("Daily_WordDay"));
		Assert.Equal(3, PlayerPrefs.GetInt("Daily_DaysCompleted"));
		Assert.True(daily.WordAvailable);

		PlayerPrefs.SetString("Daily_Progress", "b");
		daily.CheckForWordReset();
		Assert.Equal("b", PlayerPrefs.GetString("Daily_Progress"));

		SetDaily(Today - 1, "zzz", "", 3, Today - 2);
		daily.CheckForWordReset();
		Assert.Equal(0, PlayerPrefs.GetInt("Daily_DaysCompleted"));

		SetDaily(Today - 1, "zzz", "", PlayerData.DailyRewards.Length, Today - 1);
		daily.CheckForWordReset();
		Assert.Equal(0, PlayerPrefs.GetInt("Daily_DaysCompleted"));
	}

	// Achievements signs in first, then opens them once; signed in it opens them at once
	[Fact]
	public void DailyAchievementsSignInThenOpenOnce()
	{
		StartGame();
		MenuDailyTask daily = Manager.m_MenuDailyTask;
		Open(daily);
		Assert.False(AVGooglePlayInterface.IsSignedIn());
		Tap(daily.Achievements);
		Assert.True(AVGooglePlayInterface.IsSignedIn());
		Assert.Equal(1, AVGooglePlayInterface.AchievementsShown);
		Run(1f);
		Assert.Equal(1, AVGooglePlayInterface.AchievementsShown);
		daily.Achievements.Tap();
		Assert.Equal(2, AVGooglePlayInterface.AchievementsShown);
		Run(1f);
		Assert.Equal(2, AVGooglePlayInterface.AchievementsShown);
	}

	// The resource pack popup, opened by the shop's INFO row, grows in with the store's
	// price; Buy logs; Close shrinks it and pops back to the shop
	[Fact]
	public void ResourcePackPopupShowsThePriceAndCloses()
	{
		AVAppConstants.InAppPurchase pack = AVAppConstants.InAppPurchases[9];
		pack.Price = "$9.99";
		StartGame();
		MenuShop shop = Manager.m_MenuShop;
		MenuDaredevilPopup popup = Manager.m_MenuDaredevilPopup;
		Tap(Manager.m_MenuMain.Shop);
		Tap(shop.InApps);
		Tap(shop.ResourceItems[0].BuyButton);
		Assert.Same(popup, Manager.CurrentMenu);
		Assert.Equal("$9.99", popup.PriceFront.text);
		Assert.Equal("$9.99", popup.PriceBack.text);
		Assert.Equal(Vector3.one, popup.Holder.transform.localScale);

		Tap(popup.BuyButton);
		Assert.Contains("Resource Pack|Buy||1", GoogleAnalytics.Instance.Events);
		Assert.Same(popup, Manager.CurrentMenu);

		popup.CloseButton.Tap();
		Run(0.15f);
		Assert.Same(popup, Manager.CurrentMenu);
		Run(0.3f);
		Assert.Equal(Vector3.zero, popup.Holder.transform.localScale);
		Assert.Same(shop, Manager.CurrentMenu);
		Assert.False(popup.IsPanelShowing());
	}

	// With no store price the labels keep their text
	[Fact]
	public void ResourcePackPopupWithoutPriceKeepsItsLabel()
	{
		StartGame();
		MenuDaredevilPopup popup = Manager.m_MenuDaredevilPopup;
		popup.PriceFront.text = "BUY";
		Manager.DisplayDaredevilPopup(true);
		Run(1f);
		Assert.Equal("BUY", popup.PriceFront.text);
	}

	// After a run the Facebook popup grows in; Connect logs; Close pops and, with no
	// high score, goes on to the death menu
	[Fact]
	public void FacebookPopupGoesOnToTheDeathMenu()
	{
		StartGame();
		MenuFacebookPopup popup = Manager.m_MenuFacebookPopup;
		Open(popup);
		Assert.Equal(Vector3.one, popup.Holder.transform.localScale);
		Tap(popup.ConnectButton);
		Assert.Contains("Facebook|Login|Facebook Popup|1", GoogleAnalytics.Instance.Events);
		Assert.Same(popup, Manager.CurrentMenu);
		Tap(popup.CloseButton);
		Assert.Same(Manager.m_MenuDeath, Manager.CurrentMenu);
		Assert.False(popup.IsPanelShowing());
		Assert.False(Manager.m_MenuHighScore.IsPanelShowing());
	}

	// Close while the popup grows in is ignored; after a run with a high score
	// Close goes on to the high-score menu
	[Fact]
	public void FacebookPopupAfterAHighScoreGoesOnToTheHighScore()
	{
		StartGame();
		GameData.ScoreOnRun = 4321;
		Manager.EndGame();
		MenuFacebookPopup popup = Manager.m_MenuFacebookPopup;
		Manager.ShowMenu(popup);
		Run(0.1f);
		Tap(popup.CloseButton);
		Assert.Same(popup, Manager.CurrentMenu);
		Assert.Equal(Vector3.one, popup.Holder.transform.localScale);
		Tap(popup.CloseButton);
		Assert.Same(Manager.m_MenuHighScore, Manager.CurrentMenu);
		Assert.Equal("4321", Manager.m_MenuHighScore.HighScore.text);
		Assert.False(Manager.m_MenuDeath.IsPanelShowing());
		Manager.PopMenu();
		Assert.Same(Manager.m_MenuMain, Manager.CurrentMenu);
	}

	// The main menu's Facebook popup grows in; Connect logs; Close pops to the main menu
	[Fact]
	public void MainMenuFacebookPopupConnectsAndCloses()
	{
		StartGame();
		MenuFacebookPopupMainMenu popup = Manager.m_MenuFacebookPopupMainMenu;
		Open(popup);
		Assert.Equal(Vector3.one, popup.Holder.transform.localScale);
		Tap(popup.ConnectButton);
		Assert.Contains("Facebook|Login|Facebook Popup From Main Menu|1", GoogleAnalytics.Instance.Events);
		Tap(popup.CloseButton);
		Assert.Same(Manager.m_MenuMain, Manager.CurrentMenu);
		Assert.True(Manager.m_MenuMain.IsPanelShowing());
		Assert.False(popup.IsPanelShowing());
		Assert.Equal(Vector3.zero, popup.Holder.transform.localScale);
	}

	// The free coins screen, from the shop, shows the balances; each like opens its page
	// and pays 750 coins; Watch video pays a gem; Coins and Gems open the shop's pages; Back pops
	[Fact]
	public void FreeCoinsPaysLikesAndOpensTheShop()
	{
		Save(1000, 2);
		StartGame();
		MenuShop shop = Manager.m_MenuShop;
		MenuFreeCoinGem free = Manager.m_MenuFreeCoinGem;
		Tap(Manager.m_MenuMain.Shop);
		Tap(shop.FreeCoinGems);
		Assert.Same(free, Manager.CurrentMenu);
		Assert.Equal("1,000", free.CurrentCoins.text);
		Assert.Equal("2", free.CurrentGems.text);
		Assert.Equal("Get 750", free.FacebookRewardFront.text);
		Assert.True(free.FacebookHolder.activeSelf);
		Assert.True(free.TwitterHolder.activeSelf);

		Tap(free.LikeFacebook);
		Assert.Contains("https://www.facebook.com/ExampleGamePage", Magic.Wand.Opened);
		Assert.Equal("You earned 750 coins!", AVMsgBox.Message);
		Assert.Equal(1750, GameData.CoinsToSpend);
		Assert.Equal(1750, PlayerData.Coins);
		Assert.Equal("1,750", free.CurrentCoins.text);
		Assert.False(free.FacebookHolder.activeSelf);
		Answer(AVMsgBoxResponse.OK);

		Tap(free.LikeTwitter);
		Assert.StartsWith("https://twitter.com/intent/tweet", Magic.Wand.Opened[1]);
		Assert.Equal("2,500", free.CurrentCoins.text);
		Assert.Equal(2500, PlayerData.Coins);
		Assert.Equal(1, PlayerData.TwitterLiked);
		Assert.False(free.TwitterHolder.activeSelf);
		Answer(AVMsgBoxResponse.OK);

		Tap(free.WatchVideo);
		Assert.Equal(3, GameData.GemsToSpend);
		Answer(AVMsgBoxResponse.OK);

		Tap(free.Coins);
		Assert.Same(shop, Manager.CurrentMenu);
		Assert.True(shop.InAppScroll.activeSelf);
		Assert.Equal("Free Coin Gem", MenuShop.InAppFrom);
		Back();
		Assert.Same(free, Manager.CurrentMenu);
		Tap(free.Gems);
		Assert.Same(shop, Manager.CurrentMenu);
		Back();
		Tap(free.Back);
		Assert.Same(shop, Manager.CurrentMenu);
		Assert.False(free.IsPanelShowing());
	}

	// Each like pays once, tapped again or reopened, its button hidden; a like while a
	// reward dialog is open pays without a second dialog
	[Fact]
	public void FreeCoinsLikesPayOnce()
	{
		StartGame();
		MenuFreeCoinGem free = Manager.m_MenuFreeCoinGem;
		Tap(Manager.m_MenuMain.Shop);
		Tap(Manager.m_MenuShop.FreeCoinGems);
		Tap(free.LikeFacebook);
		Tap(free.LikeTwitter);
		Tap(free.LikeFacebook);
		Assert.Equal(1500, GameData.CoinsToSpend);
		Answer(AVMsgBoxResponse.OK);
		Assert.False(AVMsgBox.IsShowingDialog());
		Back();
		Tap(Manager.m_MenuShop.FreeCoinGems);
		Assert.Same(free, Manager.CurrentMenu);
		Tap(free.LikeTwitter);
		Assert.False(free.FacebookHolder.activeSelf);
		Assert.False(free.TwitterHolder.activeSelf);
		Assert.Equal("1,500", free.CurrentCoins.text);
	}

	// The free gems panel grows in; Get gives 5 gems, saves them and pops
	[Fact]
	public void FreeGemsPanelGivesFiveGems()
	{
		Save(0, 2);
		StartGame();
		MenuFreeGemsInfoPanel panel = Manager.m_MenuFreeGemsInfoPanel;
		Manager.ShowMenu(panel);
		Run(0.3f);
		Assert.InRange(panel.ScaleParent.transform.localScale.x, 0.3f, 0.99f);
		Run(0.7f);
		Assert.Equal(Vector3.one, panel.ScaleParent.transform.localScale);
		Click(panel.ButtonGetFreeGems);
		Assert.Equal(7, PlayerData.Gems);
		Assert.Equal(7, GameData.GemsToSpend);
		Assert.Equal(7, PlayerPrefs.GetInt("Gems"));
		Assert.Same(Manager.m_MenuMain, Manager.CurrentMenu);
		Assert.False(panel.IsPanelShowing());
	}

	// Get does nothing while the panel grows in, and pays only once per install
	[Fact]
	public void FreeGemsArePaidOncePerInstall()
	{
		StartGame();
		MenuFreeGemsInfoPanel panel = Manager.m_MenuFreeGemsInfoPanel;
		Manager.ShowMenu(panel);
		Run(0.2f);
		Click(panel.ButtonGetFreeGems);
		Assert.Equal(0, PlayerData.Gems);
		Assert.Same(panel, Manager.CurrentMenu);
		Click(panel.ButtonGetFreeGems);
		Assert.Equal(5, PlayerData.Gems);
		Assert.Equal(1, PlayerPrefs.GetInt("AwardedSaveMe"));
		Open(panel);
		Click(panel.ButtonGetFreeGems);
		Assert.Equal(5, PlayerData.Gems);
		Assert.Same(panel, Manager.CurrentMenu);
	}

	// The get jar screen slides in with the saved balances; Back slides it out and pops
	[Fact]
	public void GetJarSlidesInAndOut()
	{
		Save(12345, 6);
		StartGame();
		MenuGetJar jar = Manager.m_MenuGetJar;
		Manager.ShowMenu(jar);
		Run(0.2f);
		Assert.InRange(jar.TopAnchorOffsetObject.transform.localPosition.y, 1f, 99f);
		Run(0.8f);
		Assert.Equal(Vector3.zero, jar.TopAnchorOffsetObject.transform.localPosition);
		Assert.Equal(Vector3.zero, jar.BottomAnchorOffsetObject.transform.localPosition);
		Assert.Equal(1f, jar.BackgroundSprite.color.a);
		Assert.Equal("12,345", jar.CurrentCoinsLabel.text);
		Assert.Equal("6", jar.CurrentGemsLabel.text);

		jar.BackButton.gameObject.SendMessage("OnClick");
		Run(0.2f);
		Assert.Same(jar, Manager.CurrentMenu);
		Assert.InRange(jar.BottomAnchorOffsetObject.transform.localPosition.y, -99f, -1f);
		Run(0.8f);
		Assert.Same(Manager.m_MenuMain, Manager.CurrentMenu);
		Assert.False(jar.IsPanelShowing());
		Assert.Equal(new Vector3(0, 100, 0), jar.TopAnchorOffsetObject.transform.localPosition);
		Assert.Equal(0f, jar.BackgroundSprite.color.a);
	}

	// The high score shows the run's rider on the run's bike growing in, the best score and
	// the sting, fades the music back in; Tap or back goes on to the death menu
	[Fact]
	public void HighScoreShowsTheRiderAndGoesOn()
	{
		Save(0, 0);
		PlayerPrefs.SetInt("BestScore", 9876);
		StartGame();
		GameData.CharacterUsedOnRun = (int)BMXCharacterBikeIds.Characters.Skater_Girl;
		GameData.BikeUsedOnRun = 2;
		AudioSource music = AudioManager.Manager.Music;
		music.Stop();
		MenuHighScore menu = Manager.m_MenuHighScore;
		Manager.DisplayMenuHighScore(false);
		Run(1f);
		Transform rider = null;
		foreach (Transform child in menu.CharacterHolder.transform)
		{
			if (child.name == "Amy(Clone)") rider = child;
		}
		Assert.NotNull(rider);
		Assert.Equal("Amy's Bike(Clone)", rider.GetChild(0).name);
		Assert.Equal(9, rider.GetChild(0).gameObject.layer);
		Assert.InRange(rider.localScale.x, 0.5f, 0.9f);
		Assert.InRange(rider.localPosition.x, -0.5f, -0.1f);
		Assert.Equal("9876", menu.HighScore.text);
		Assert.Contains(GameAudioController.Instance.HighScoreSting, AudioManager.Manager.Sounds.PlayedOneShots);
		Assert.False(music.isPlaying);

		Run(2f);
		Assert.True(music.isPlaying);
		Assert.InRange(music.volume, 0.2f, 0.8f);
		Run(2f);
		Assert.Equal(1f, music.volume);
		Assert.InRange(rider.localScale.x, 1f, 1.1f);

		Tap(menu.TapToContinue);
		Assert.Same(Manager.m_MenuDeath, Manager.CurrentMenu);
		Assert.False(menu.IsPanelShowing());

		// Shown again, it replaces its rider; the back key goes on too
		Manager.DisplayMenuHighScore(false);
		Run(1f);
		int riders = 0;
		foreach (Transform child in menu.CharacterHolder.transform)
		{
			if (child.name == "Amy(Clone)") riders++;
		}
		Assert.Equal(1, riders);
		Back();
		Assert.Same(Manager.m_MenuDeath, Manager.CurrentMenu);
	}
}
