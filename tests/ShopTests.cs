using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	// The shop shows the balances, sells consumables and upgrades a powerup level by level
	// to Max (missions, achievements, analytics), lists the store's in-app rows and asks the store
	// for them, shows rider packs as BOUGHT or INFO (INFO opens the pack popup), switches tabs,
	// opens the free coins screen, keeps the banner up while open, and Back pops
	[Fact]
	public void ShopSellsUpgradesAndOpensItsPages()
	{
		AVAppConstants.InAppPurchase coins = AVAppConstants.InAppPurchases[3];
		coins.Price = "$1.99";
		Save(20000, 3);
		CharacterData.GetDataForID((int)BMXCharacterBikeIds.Characters.Bomber_Girl).Unlock(0);
		StartGame();
		MenuShop shop = Manager.m_MenuShop;
		Tap(Manager.m_MenuMain.Shop);
		Assert.Equal("20,000", shop.CoinAmount.text);
		Assert.Equal("3", shop.GemAmount.text);
		Assert.True(AVAdMobManager.Instance.BannerShowing);

		Tap(shop.ConsumableItems[1].BuyButton);
		Assert.Equal(1, GameData.HelmetQuantity);
		Assert.Equal("1", shop.ConsumableItems[1].itemAmount.text);
		Assert.Equal("19,500", shop.CoinAmount.text);
		Assert.Contains("Boost|Bought|Helmet|1", GoogleAnalytics.Instance.Events);
		Assert.Equal(1, PlayerPrefs.GetInt("Achievement_BuyConsumable"));
		Assert.True(Mission.OneStarMissions[1].IsComplete);

		MenuShop.ShopPowerup magnet = shop.PowerupItems[0];
		Tap(magnet.BuyButton);
		Assert.Equal("1,000", magnet.PriceTextFront.text);
		Assert.Equal("Level 1", magnet.LevelText.text);
		Assert.Equal(0, PlayerPrefs.GetInt("Achievement_UpgradePowerup"));
		for (int i = 0; i < 4; i++)
		{
			Tap(magnet.BuyButton);
		}
		Assert.Equal(5, GameData.MagnetLevel);
		Assert.Equal(4000, PlayerData.Coins);
		Assert.Equal("Max", magnet.PriceTextFront.text);
		Assert.Equal("Level 5", magnet.LevelText.text);
		Assert.All(magnet.FullLevels, s => Assert.True(s.gameObject.activeSelf));
		Assert.Contains("Powerup|Magnet|Level 5|1", GoogleAnalytics.Instance.Events);
		Assert.Equal(1, PlayerPrefs.GetInt("Achievement_UpgradePowerup"));

		Tap(shop.InApps);
		Assert.True(shop.InAppScroll.activeSelf);
		Assert.False(shop.PowerupScroll.activeSelf);
		Assert.Equal("$1.99", shop.InAppItems[3].PriceTextFront.text);
		Assert.Equal("10,000 Coins", shop.InAppItems[3].DescriptionText.text);
		Tap(shop.InAppItems[3].BuyButton);
		Assert.Equal(new[] { "coins_small" }, AVInAppStore.Requests);
		Assert.Equal(4000, GameData.CoinsToSpend);

		Assert.Equal("INFO", shop.ResourceItems[0].PriceTextFront.text);
		Assert.Equal("BOUGHT", shop.ResourceItems[1].PriceTextFront.text);
		Tap(shop.ResourceItems[1].BuyButton);
		Assert.Same(shop, Manager.CurrentMenu);
		Tap(shop.ResourceItems[0].BuyButton);
		Assert.Same(Manager.m_MenuDaredevilPopup, Manager.CurrentMenu);
		Assert.True(shop.IsPanelShowing());
		Back();

		Tap(shop.Powerups);
		Assert.True(shop.PowerupScroll.activeSelf);
		Assert.False(shop.InAppScroll.activeSelf);
		Tap(shop.FreeCoinGems);
		Assert.Same(Manager.m_MenuFreeCoinGem, Manager.CurrentMenu);
		Assert.False(AVAdMobManager.Instance.BannerShowing);
		Back();
		Assert.Same(shop, Manager.CurrentMenu);
		Assert.True(AVAdMobManager.Instance.BannerShowing);

		Tap(shop.Back);
		Assert.Same(Manager.m_MenuMain, Manager.CurrentMenu);
		Assert.False(shop.IsPanelShowing());
		Assert.False(AVAdMobManager.Instance.BannerShowing);
	}

	// A powerup at the top level stays at Max, takes no coins and opens no coin
	// page; an item the coins don't cover opens the coin page and sells nothing
	[Fact]
	public void ShopAtTheTopLevelAndWithTooFewCoins()
	{
		Save(400, 0);
		PlayerPrefs.SetInt("Glider", 5);
		StartGame();
		MenuShop shop = Manager.m_MenuShop;
		Tap(Manager.m_MenuMain.Shop);
		MenuShop.ShopPowerup glider = shop.PowerupItems[1];
		Assert.Equal("Max", glider.PriceTextFront.text);
		Tap(glider.BuyButton);
		Assert.Equal(5, GameData.GliderLevel);
		Assert.Equal(400, GameData.CoinsToSpend);
		Assert.Equal("Max", glider.PriceTextFront.text);
		Assert.True(shop.PowerupScroll.activeSelf);
		Assert.False(shop.InAppScroll.activeSelf);
		Assert.DoesNotContain(GoogleAnalytics.Instance.Events, e => e.StartsWith("Powerup"));
		Assert.Equal(0, PlayerPrefs.GetInt("Achievement_UpgradePowerup"));

		Tap(shop.ConsumableItems[1].BuyButton);
		Assert.Same(shop, Manager.CurrentMenu);
		Assert.True(shop.InAppScroll.activeSelf);
		Assert.False(shop.PowerupScroll.activeSelf);
		Assert.Equal(0, GameData.HelmetQuantity);
		Assert.Equal(400, GameData.CoinsToSpend);
		Assert.Equal("0", shop.ConsumableItems[1].itemAmount.text);
		Assert.False(Mission.OneStarMissions[1].IsComplete);
		Assert.Empty(GoogleAnalytics.Instance.Events);
	}
}
