/*
 * Runs the in-game shop. It wires every shop entry's buy button, spends soft currency on
 * consumables and levelled powerups, and passes real-money purchases to AVInAppStore. When Start
 * runs, each ShopConsumable and ShopPowerup gets its own BuyButtonOnClick, and the shop subscribes
 * to that entry's PurchaseItem event, so a tap flows from the entry, through PurchaseItem here,
 * and back to the entry so it can redraw. Coin and gem balances live in GameData. After spending
 * coins, the new total is copied into PlayerData.Coins and the labels are refreshed. Show and Hide
 * turn the ad banner on and off around the base menu behaviour.
 */
using UnityEngine;
using System.Collections;

// Controller for the shop menu
public class MenuShop : IMenu 
{
    /// <summary>
    /// The four entry arrays are filled in the Inspector. Start loops over each of them, so every
    /// element needs a BuyButton assigned.
    /// </summary>
    public ShopConsumable[] ConsumableItems;
    public ResourceItem[] ResourceItems;
    public InAppItem[] InAppItems;
    public ShopPowerup[] PowerupItems;
    public tk2dUIItem RestorePurchaseButton;
    
	/// <summary>
	/// Blocks the back and free-currency buttons while set. AnimatedHide sets it and clears it
	/// again straight away, so in the shown code it is never true between frames.
	/// </summary>
	private bool m_Animating = false;
    public tk2dTextMesh CoinAmount;
    public tk2dTextMesh GemAmount;
	
	public tk2dUIItem ResourcePack;
	public tk2dUIItem Back;
	public tk2dUIItem InApps;
    public tk2dUIItem Powerups;
    public tk2dUIItem FreeCoinGems;

    public tk2dUIItem Coins;
    public tk2dUIItem Gems;
    public tk2dUIItem Coins1;
    public tk2dUIItem Coins2;
    public tk2dUIItem Coins3;
    public tk2dUIItem Gems1;
    public tk2dUIItem Gems2;
    public tk2dUIItem Gems3;
	
	public GameObject PowerupScroll; 
	public GameObject InAppScroll;
    
    
    public tk2dUIScrollableArea InAppScrollArea;
    public tk2dUIScrollableArea itemScrollArea;
        
    /// <summary>
    /// Both entry kinds share this enum. SuperBoost, Helmet, BonusBlast and MysteryCard are priced
    /// as one-off consumables. Magnet, Double_Jump, Score_Doubler and Glider are bought level by
    /// level from price arrays.
    /// </summary>
    public enum ItemType
    {
        SuperBoost,        
        Helmet,
        BonusBlast, 
        Magnet, 
        Double_Jump, 
        Score_Doubler,
        Glider,
        MysteryCard,
    }

    /// <summary>
    /// Holds the same "Shop Screen" label that the parameterless CoinsOnClick and GemsOnClick pass
    /// along.
    /// </summary>
    public static string InAppFrom = "Shop Screen";

	// Use this for initialization
	void Start () {               
		// Only the back button is routed through the m_Animating guard. The tab and currency
		// buttons act at once.
		Back.OnClick += BackButtonOnClick;
        RestorePurchaseButton.OnClick += RestorePurchaseOnClick;
		InApps.OnClick += InAppsOnClick;
		Powerups.OnClick += PowerupsOnClick;
        FreeCoinGems.OnClick += FreeCoinGemsOnClick;
		
        Coins.OnClick += CoinsOnClick;
        Gems.OnClick += GemsOnClick;
        // For each consumable, the order is: first hook its own click, then subscribe this shop to
        // its PurchaseItem event, then fill its labels. BuyButtonOnClick raises the event with no
        // null check, so the subscription must be in place before any tap.
        for(int i = 0; i < ConsumableItems.Length; i++)
        {
            ConsumableItems[i].BuyButton.OnClick += ConsumableItems[i].BuyButtonOnClick;
            ConsumableItems[i].PurchaseItem += PurchaseItem;
            ConsumableItems[i].SetPriceAndDescription();
        }

        for (int i = 0; i < InAppItems.Length; i++)
        {
            InAppItems[i].BuyButton.OnClick += InAppItems[i].BuyButtonOnClick;
            InAppItems[i].PurchaseInApp += PurchaseInApp;
            InAppItems[i].SetPriceAndDescription();
        }

        for (int i = 0; i < PowerupItems.Length; i++)
        {
            PowerupItems[i].BuyButton.OnClick += PowerupItems[i].BuyButtonOnClick;
            PowerupItems[i].PurchaseItem += PurchaseItem;
            PowerupItems[i].SetPriceAndDescription();
        }

        // Resource items raise no event. Their click goes straight to ResourceItem.Purchase.
        // SetPriceAndDescription also subscribes them to the store's OnBought.
        for (int i = 0; i < ResourceItems.Length; i++)
        {
            ResourceItems[i].BuyButton.OnClick += ResourceItems[i].BuyButtonOnClick;
            ResourceItems[i].SetPriceAndDescription();
        }
	}

    /// <summary>
    /// Rewrites both balance labels every frame. This keeps them current even when coins or gems
    /// change outside the shop.
    /// </summary>
    public void Update()
    {
        UpdateCoinGem();
    }

    public override void Show()
    {
        base.Show();
        if (isActiveAndEnabled)
        {
            UpdateCoinGem();
        }
        for (int i = 0; i < InAppItems.Length; i++)
        {
        }

        // Owned counts can change while the shop is closed, so they are reread on every Show, not
        // only in Start.
        for (int i = 0; i < ConsumableItems.Length; i++)
        {
            ConsumableItems[i].SetAmount();
        }
        // Resets the item list to the top each time the shop opens, without raising scroll events.
        itemScrollArea.SetScrollPercentWithoutEvent(0f);

		// The banner is shown here and hidden in Hide, so it is only visible while this menu is
		// shown.
		AVAdMobManager.Instance.ShowBanner();              
    }

    /// <summary>
    /// Formats with "N0": whole number with group separators, so 12500 shows as "12,500" under an
    /// English culture.
    /// </summary>
    private void UpdateCoinGem()
    {
        CoinAmount.text = GameData.CoinsToSpend.ToString("N0");
        GemAmount.text = GameData.GemsToSpend.ToString("N0");
    }

    /// <summary>
    /// The int comes from InAppItem.inAppArrayPos and indexes AVAppConstants.InAppPurchases. The
    /// store receives that entry's Id.
    /// </summary>
    private void PurchaseInApp(int inappType)
    {
        AVInAppStore.Purchase(AVAppConstants.InAppPurchases[inappType].Id);
    }

    /// <summary>
    /// The check is a plain &gt;= against the balance, so a price equal to the balance is
    /// affordable. On failure it opens the shop menu before returning false: DisplayShopMenu(2) for
    /// coins, DisplayShopMenu(1) for gems.
    /// </summary>
    private bool CanAfford(bool coinNotGem, float price)
    {
        if (coinNotGem)
        {
            if (GameData.CoinsToSpend >= price)
            {
                return true;
            }
            else
            {
                CoinsOnClick();
                return false;
            }
        }
        else
        {
            if (GameData.GemsToSpend >= price)
            {
                return true;
            }
            else
            {
                GemsOnClick();
                return false;
            }
        }
    }

    /// <summary>
    /// Every case pays in coins. A successful buy takes the price off GameData.CoinsToSpend,
    /// records the new quantity or level, and reports mission, analytics and achievement progress.
    /// A failed check changes nothing, apart from CanAfford's menu jump.
    /// </summary>
    private void PurchaseItem(ItemType itemType)
    {
        switch (itemType)
        {
            // BonusBlast is stored under the DeathRocket price and quantity fields.
            case ItemType.BonusBlast:
                if (CanAfford(true, PlayerData.DeathRocketPrice))
                {                    
                    GameData.CoinsToSpend -= PlayerData.DeathRocketPrice;
                    GameData.DeathRocketQuantity++;
                    PlayerData.DeathRocket = GameData.DeathRocketQuantity;
                    Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);
                    GoogleAnalytics.Instance.LogEvent("Boost", "Bought", "Bonus Blast", 1);
                    Achievements.AddProgressToAchievements(AchievementType.BuyConsumable, 1);
                }
                break;
            case ItemType.SuperBoost:
                if (CanAfford(true, PlayerData.SuperBoostPrice))
                {                    
                    GameData.CoinsToSpend -= PlayerData.SuperBoostPrice;
                    GameData.SuperBoostQuantity++;
                    PlayerData.SuperBoost = GameData.SuperBoostQuantity;
                    Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);
                    GoogleAnalytics.Instance.LogEvent("Boost", "Bought", "Helicopter", 1);
                    Achievements.AddProgressToAchievements(AchievementType.BuyConsumable, 1);
                }
                break;
            case ItemType.Helmet:
                if (CanAfford(true, PlayerData.HelmetPrice))
                {                    
                    GameData.CoinsToSpend -= PlayerData.HelmetPrice;
                    GameData.HelmetQuantity++;
                    PlayerData.Helmet = GameData.HelmetQuantity;
                    Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);
                    GoogleAnalytics.Instance.LogEvent("Boost", "Bought", "Helmet", 1);
                    Achievements.AddProgressToAchievements(AchievementType.BuyConsumable, 1);
                }
                break;
            // MysteryCard keeps no quantity and reports no mission or achievement progress. It
            // only charges coins and opens the mystery card menu.
            case ItemType.MysteryCard:
                if (CanAfford(true, PlayerData.MysteryCardPrice))
                {                    
                    GameData.CoinsToSpend -= PlayerData.MysteryCardPrice;
                    NMenuManager.Manager.DisplayMenuMysteryCard();
                }
                break;
            // The level test runs first and uses &&, so at max level the price array is never
            // indexed and CanAfford never sends the player to the coin page. With 3 prices, levels
            // 0, 1 and 2 can be bought and level 3 stops.
            case ItemType.Magnet:
                if (GameData.MagnetLevel <= PlayerData.MagnetPrices.Length - 1
                 && CanAfford(true, PlayerData.MagnetPrices[GameData.MagnetLevel]))
                {
                    GameData.CoinsToSpend -= PlayerData.MagnetPrices[GameData.MagnetLevel];
                    GameData.MagnetLevel++;
                    PlayerData.Magnet = GameData.MagnetLevel;
                    Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);
                    
                    GoogleAnalytics.Instance.LogEvent("Powerup", "Magnet", "Level " + GameData.MagnetLevel, 1);
                    // Fires only on the buy that reaches the top level. With 3 prices, buying at
                    // level 2 raises the level to 3, which equals Length, and counts one
                    // UpgradePowerup.
                    if (GameData.MagnetLevel >= PlayerData.MagnetPrices.Length)
                    {
                        Achievements.AddProgressToAchievements(AchievementType.UpgradePowerup, 1);
                    }
                }
                break;
            case ItemType.Glider:
                if (GameData.GliderLevel <= PlayerData.GliderPrices.Length - 1
                 && CanAfford(true, PlayerData.GliderPrices[GameData.GliderLevel]))
                {                    
                    GameData.CoinsToSpend -= PlayerData.GliderPrices[GameData.GliderLevel];
                    GameData.GliderLevel++;
                    PlayerData.Glider = GameData.GliderLevel;
                    Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);                    
                    GoogleAnalytics.Instance.LogEvent("Powerup", "Glider", "Level " + GameData.GliderLevel, 1);
                    if (GameData.GliderLevel >= PlayerData.GliderPrices.Length)
                    {
                        Achievements.AddProgressToAchievements(AchievementType.UpgradePowerup, 1);
                    }
                }
                break;
            case ItemType.Double_Jump:
                if (GameData.DoubleJumpLevel <= PlayerData.DoubleJumpPrices.Length - 1
                 && CanAfford(true, PlayerData.DoubleJumpPrices[GameData.DoubleJumpLevel]))
                {                    
                    GameData.CoinsToSpend -= PlayerData.DoubleJumpPrices[GameData.DoubleJumpLevel];
                    GameData.DoubleJumpLevel++;
                    PlayerData.DoubleJump = GameData.DoubleJumpLevel;
                    Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);                    
                    GoogleAnalytics.Instance.LogEvent("Powerup", "Double Jump", "Level " + GameData.DoubleJumpLevel, 1);
                    if (GameData.DoubleJumpLevel >= PlayerData.DoubleJumpPrices.Length)
                    {
                        Achievements.AddProgressToAchievements(AchievementType.UpgradePowerup, 1);
                    }
                }
                break;
            case ItemType.Score_Doubler:
                if (GameData.ScoreDoublerLevel <= PlayerData.ScoreDoublerPrices.Length - 1
                 && CanAfford(true, PlayerData.ScoreDoublerPrices[GameData.ScoreDoublerLevel]))
                {                    
                    GameData.CoinsToSpend -= PlayerData.ScoreDoublerPrices[GameData.ScoreDoublerLevel];
                    GameData.ScoreDoublerLevel++;
                    PlayerData.ScoreDoubler = GameData.ScoreDoublerLevel;
                    Mission.AddProgressToMissions(MissionType.PurchaseAnItem, 1);                    
                    GoogleAnalytics.Instance.LogEvent("Powerup", "Score Doubler", "Level " + GameData.ScoreDoublerLevel, 1);
                    if (GameData.ScoreDoublerLevel >= PlayerData.ScoreDoublerPrices.Length)
                    {
                        Achievements.AddProgressToAchievements(AchievementType.UpgradePowerup, 1);
                    }
                }
                break;
        }
        // Runs after every case, including failed ones. PlayerData.Coins always ends equal to the
        // in-memory balance.
        PlayerData.Coins = GameData.CoinsToSpend;
        UpdateCoinGem();
    }

    /// <summary>
    /// The device back action follows the same path as the on-screen back button.
    /// </summary>
    public override void OnBackButtonPressed()
    {
        BackButtonOnClick();
    }

    /// <summary>
    /// Calls finishAction before the first yield, so the hide happens during StartCoroutine itself.
    /// </summary>
    IEnumerator AnimatedHide(System.Action finishAction)
    {
        m_Animating = true;
        m_Animating = false;
        if (finishAction != null)
        {
            finishAction();
        }
        yield break;
    }

    /// <summary>
    /// Plays the back sound, then pops this menu off the menu manager's stack, unless m_Animating
    /// is set.
    /// </summary>
    void BackButtonOnClick()
    {
        if (!m_Animating)
        {
            GameAudioController.PlayMenuBack();
            StartCoroutine(AnimatedHide(delegate
            {
                NMenuManager.Manager.PopMenu();
            }));
        }
    }

    void RestorePurchaseOnClick()
    {
        AVInAppStore.RestorePurchases();
    }

    /// <summary>
    /// Opens the free coins/gems menu unless m_Animating is set.
    /// </summary>
    void FreeCoinGemsOnClick()
    {
        if (!m_Animating)
        {
            NMenuManager.Manager.DisplayFreeCoinsGemsMenu();                                
        }
    }

    /// <summary>
    /// Used both by the Coins button and by CanAfford when coins run short.
    /// </summary>
    public void CoinsOnClick()
    {
        CoinsOnClick("Shop Screen");
    }

    public void GemsOnClick()
    {
        GemsOnClick("Shop Screen");
    }

    /// <summary>
    /// Coins and gems open the same shop menu. The first argument selects 2 for coins and 1 for
    /// gems, and screenFrom is passed through.
    /// </summary>
    public void CoinsOnClick(string screenFrom)
    {        
        NMenuManager.Manager.DisplayShopMenu(2, screenFrom);
    }

    public void GemsOnClick(string screenFrom)
    {        
        NMenuManager.Manager.DisplayShopMenu(1, screenFrom);
    }

    /// <summary>
    /// The two scroll roots are always toggled as a pair, so only one tab's content is active at a
    /// time.
    /// </summary>
    void PowerupsOnClick ()
    {
		PowerupScroll.SetActive (true);
		InAppScroll.SetActive (false);
    }

    void InAppsOnClick()
    {
		PowerupScroll.SetActive (false);
		InAppScroll.SetActive (true);
    }
	
    /// <summary>
    /// Hides the banner before the base hide, undoing what Show turned on.
    /// </summary>
    public override void Hide()
    {
		AVAdMobManager.Instance.HideBanner();
		base.Hide();
    }

    /// <summary>
    /// Serializable so each entry can be set up in the Inspector as an element of ConsumableItems.
    /// </summary>
    [System.Serializable]
    public class ShopConsumable
    {
        public ItemType itemType;
        public tk2dTextMesh PriceTextFront;
        public tk2dTextMesh PriceTextBack;
        public tk2dTextMesh DescriptionText;
        public tk2dUIItem BuyButton;
        public tk2dTextMesh itemAmount;

        public event System.Action<ItemType> PurchaseItem;

        /// <summary>
        /// Picks the price for this item's type. Any type other than the four consumables shows 0.
        /// The front and back labels always get the same text.
        /// </summary>
        public void SetPriceAndDescription()
        {
            int price = 0;
            switch (itemType)
            {
                case ItemType.Helmet:
                    price = PlayerData.HelmetPrice;
                    break;
                case ItemType.BonusBlast:
                    price = PlayerData.DeathRocketPrice;
                    break;
                case ItemType.SuperBoost:
                    price = PlayerData.SuperBoostPrice;
                    break;
                case ItemType.MysteryCard:
                    price = PlayerData.MysteryCardPrice;
                    break;
            }

            PriceTextBack.text = price.ToString("N0");
            PriceTextFront.text = PriceTextBack.text;

            SetAmount();
        }

        /// <summary>
        /// Only Helmet, BonusBlast and SuperBoost have stored counts. Any other type, MysteryCard
        /// included, shows 0.
        /// </summary>
        public void SetAmount()
        {
            int amount = 0;
            switch (itemType)
            {
                case ItemType.Helmet:
                    amount = GameData.HelmetQuantity;
                    break;
                case ItemType.BonusBlast:
                    amount = GameData.DeathRocketQuantity;
                    break;
                case ItemType.SuperBoost:
                    amount = GameData.SuperBoostQuantity;
                    break;
            }

                itemAmount.text = amount.ToString("N0");
                // Three-digit counts are drawn at 70% size: 99 stays full size and 100 shrinks to
                // 0.7. Lower counts reset to full size, so a label that shrank earlier grows back.
                if (amount > 99)
                {
                    itemAmount.transform.localScale = Vector3.one * 0.7f;
                }
                else
                {
                    itemAmount.transform.localScale = Vector3.one;
                }
        }

        /// <summary>
        /// The shop handles the purchase synchronously through the event, so SetAmount already sees
        /// the new quantity.
        /// </summary>
        public void BuyButtonOnClick()
        {
            PurchaseItem(itemType);
            SetAmount();
        }
    }

    /// <summary>
    /// Each entry points at one AVAppConstants.InAppPurchases slot through inAppArrayPos.
    /// </summary>
    [System.Serializable]
    public class InAppItem
    {
        public int inAppArrayPos;
        	
        public tk2dTextMesh PriceTextFront;
        public tk2dTextMesh PriceTextBack;
        public tk2dTextMesh DescriptionText;
        public tk2dUIItem BuyButton;

        public event System.Action<int> PurchaseInApp;

        /// <summary>
        /// Price and description are read from the store entry. The description is always
        /// overwritten.
        /// </summary>
        public void SetPriceAndDescription()
        {
            string price = AVAppConstants.InAppPurchases[inAppArrayPos].Price;
            // When the store entry's Price is empty, the price labels keep their current text.
            if (price != string.Empty)
            {
                PriceTextFront.text = price;
                PriceTextBack.text = PriceTextFront.text;
            }
            DescriptionText.text = AVAppConstants.InAppPurchases[inAppArrayPos].Display;
        }

        /// <summary>
        /// Raises PurchaseInApp with no null check, so Start must subscribe before any tap.
        /// </summary>
        public void BuyButtonOnClick()
        {
            PurchaseInApp(inAppArrayPos);
        }
    }

    /// <summary>
    /// A levelled upgrade entry. Its labels and level pips are redrawn from the GameData levels
    /// after every buy.
    /// </summary>
    [System.Serializable]
    public class ShopPowerup
    {
        public ItemType itemType;
        public tk2dTextMesh PriceTextFront;
        public tk2dTextMesh PriceTextBack;
        public tk2dTextMesh LevelText;
        public tk2dTextMesh DurationText;
        public tk2dUIItem BuyButton;
        public tk2dSprite[] FullLevels;

        public event System.Action<ItemType> PurchaseItem;

        /// <summary>
        /// Price is shown only below the top level. At the top level the labels read "Max". The
        /// level sets both the text and the lit pips. DurationText is always left blank.
        /// </summary>
        public void SetPriceAndDescription()
        {
            int price = 0;
            int level = 0;
            float duration = 0f;
            bool isMaxLevel = false;

            switch (itemType)
            {
                case ItemType.Magnet:
                    // A level equal to the price array's length means every upgrade has been
                    // bought, so no price index exists.
                    if (GameData.MagnetLevel < PlayerData.MagnetPrices.Length)
                    {
                        price = PlayerData.MagnetPrices[GameData.MagnetLevel];                        
                    }
                    else
                    {
                        isMaxLevel = true;
                    }
                    level = GameData.MagnetLevel;
                    duration = PlayerData.MagnetLengths[GameData.MagnetLevel];
                    break;
                case ItemType.Glider:
                    if (GameData.GliderLevel < PlayerData.GliderPrices.Length)
                    {
                        price = PlayerData.GliderPrices[GameData.GliderLevel];
                    }
                    else
                    {
                        isMaxLevel = true;
                    }
                    level = GameData.GliderLevel;
                    duration = PlayerData.GliderLengths[GameData.GliderLevel];
                    break;
                case ItemType.Double_Jump:
                    if (GameData.DoubleJumpLevel < PlayerData.DoubleJumpPrices.Length)
                    {
                        price = PlayerData.DoubleJumpPrices[GameData.DoubleJumpLevel];
                    }
                    else
                    {
                        isMaxLevel = true;
                    }
                    level = GameData.DoubleJumpLevel;
                    duration = PlayerData.DoubleJumpLengths[GameData.DoubleJumpLevel];
                    break;
                case ItemType.Score_Doubler:
                    if (GameData.ScoreDoublerLevel < PlayerData.ScoreDoublerPrices.Length)
                    {
                        price = PlayerData.ScoreDoublerPrices[GameData.ScoreDoublerLevel];
                    }
                    else
                    {
                        isMaxLevel = true;
                    }
                    level = GameData.ScoreDoublerLevel;
                    duration = PlayerData.ScoreDoublerLengths[GameData.ScoreDoublerLevel];
                    break;
            }

            // Front and back labels always carry the same text.
            if (!isMaxLevel)
            {
                PriceTextBack.text = price.ToString("N0");
                PriceTextFront.text = PriceTextBack.text;
            }
            else
            {
                PriceTextBack.text = "Max";
                PriceTextFront.text = PriceTextBack.text;
            }    

            // The first `level` pips are shown and the rest hidden. For level 2 with 5 sprites,
            // indexes 0–1 are on and 2–4 are off.
            for (int i = 0; i < FullLevels.Length; i++)
            {
                if (i < level)
                {
                    FullLevels[i].gameObject.SetActive(true);
                }
                else
                {
                    FullLevels[i].gameObject.SetActive(false);
                }
            }
            LevelText.text = "Level " + level;

            DurationText.text = string.Empty;
        }

        /// <summary>
        /// Redraws after the purchase event returns, so the new level, price or "Max" appears at
        /// once.
        /// </summary>
        public void BuyButtonOnClick()
        {
            PurchaseItem(itemType);
            SetPriceAndDescription();
        }
    }

	/// <summary>
	/// A character unlock sold as an in-app purchase. Its button only shows state or opens a popup
	/// and never charges coins.
	/// </summary>
	[System.Serializable]
	public class ResourceItem
	{
		public int inAppArrayPos;
        public tk2dTextMesh PriceTextFront;
        public tk2dTextMesh PriceTextBack;
        public tk2dUIItem BuyButton;
        public BMXCharacterBikeIds.Characters CharacterId;
		public void SetPriceAndDescription()
		{
			Debug.Log ("ID " + CharacterId);
			// IsUnlocked(0) chooses the label: "BOUGHT" if unlocked, "INFO" otherwise.
			if(CharacterData.GetDataForID((int)CharacterId).IsUnlocked(0))
			{
				PriceTextFront.text = "BOUGHT";
				PriceTextBack.text = PriceTextFront.text;
			}
			else
			{
				PriceTextFront.text = "INFO";
				PriceTextBack.text = PriceTextFront.text;
			
			}

			// Subscribes InAppBought to this entry's OnBought, so the label turns to "BOUGHT" when
			// the store reports the purchase.
			AVAppConstants.InAppPurchases[inAppArrayPos].OnBought+=InAppBought;
		}
        public void BuyButtonOnClick()
        {                                                            
            Purchase();
        }
		void InAppBought ()
		{
			PriceTextFront.text = "BOUGHT";
			PriceTextBack.text = PriceTextFront.text;
		}
		/// <summary>
		/// Characters that are already unlocked do nothing on tap. Locked ones open the daredevil
		/// popup with true.
		/// </summary>
		public void Purchase ()
		{
			if(!CharacterData.GetDataForID((int)CharacterId).IsUnlocked(0))
			{
				NMenuManager.Manager.DisplayDaredevilPopup(true);
			}
		}
		
	}
}
