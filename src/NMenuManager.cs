/*
 * Loads the saved player into GameData in Awake, then in Start hides every IMenu under this object
 * and shows the main menu as the first entry of a menu stack. ShowMenu pushes a menu and hides the
 * one beneath unless told to keep it, and PopMenu removes the top, hides it and shows the new top.
 * PlayGame, EndGame and CanSpendAmountAndPurchase move coins, helmets and the best score between
 * GameData and PlayerData and save them at once.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start of the game and the stack of menus. The menu on top takes the back key.
/// </summary>
public class NMenuManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it is null for any script that reads it earlier.
	/// </summary>
	public static NMenuManager Manager;

	public MenuMain2 m_MenuMain;
	public MenuPlay m_MenuPlay;
	public MenuPause m_MenuPause;
	public MenuShop m_MenuShop;
	public MenuDailyTask m_MenuDailyTask;
	public MenuDaredevilPopup m_MenuDaredevilPopup;
	public MenuFacebookPopup m_MenuFacebookPopup;
	public MenuFacebookPopupMainMenu m_MenuFacebookPopupMainMenu;
	public MenuFreeCoinGem m_MenuFreeCoinGem;
	public MenuFreeGemsInfoPanel m_MenuFreeGemsInfoPanel;
	public MenuGetJar m_MenuGetJar;
	public MenuHighScore m_MenuHighScore;
	public MenuResurrection m_MenuResurrection;
	public MenuSantaPopup m_MenuSantaPopup;
	public MenuNotEnoughGems m_MenuNotEnoughGems;
	public MissionComplete m_MissionComplete;
	public GameObject m_ResurrectionWhiteBack;

	// Screens the sources only open
	public IMenu m_MenuSettings;
	public IMenu m_MenuMissions;
	public IMenu m_MenuFriends;
	public IMenu m_MenuCharacterSelect;
	public IMenu m_MenuMonthlyPopup;
	public IMenu m_MenuMysteryCard;
	public IMenu m_MenuDeath;

	/// <summary>
	/// The last entry is the top menu. ShowMenu does not check whether a menu is already on the
	/// stack, so one menu can sit at two depths.
	/// </summary>
	private List<IMenu> m_MenuStack = new List<IMenu>();

	// The saved player is loaded before any menu starts
	void Awake()
	{
		Manager = this;
		PlayerData.Load();
		// GameData holds the working copies used in play; of these, only coins, helmets and the
		// best score are written back to PlayerData here.
		GameData.CoinsToSpend = PlayerData.Coins;
		GameData.GemsToSpend = PlayerData.Gems;
		GameData.HelmetQuantity = PlayerData.Helmet;
		GameData.DeathRocketQuantity = PlayerData.DeathRocket;
		GameData.SuperBoostQuantity = PlayerData.SuperBoost;
		GameData.MagnetLevel = PlayerData.Magnet;
		GameData.GliderLevel = PlayerData.Glider;
		GameData.DoubleJumpLevel = PlayerData.DoubleJump;
		GameData.ScoreDoublerLevel = PlayerData.ScoreDoubler;
		GameData.BestScore = PlayerData.BestScore;
		GameData.GameState = GameState.MainMenu;
	}

	void Start()
	{
		// Inactive menus are included, so menus switched off in the scene are found too, and the
		// main menu is left as the only one shown.
		foreach (IMenu menu in GetComponentsInChildren<IMenu>(true))
		{
			menu.gameObject.SetActive(false);
		}
		ShowMenu(m_MenuMain);
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && CurrentMenu != null)
		{
			CurrentMenu.OnBackButtonPressed();
		}
	}

	public IMenu CurrentMenu
	{
		get { return m_MenuStack.Count > 0 ? m_MenuStack[m_MenuStack.Count - 1] : null; }
	}

	/// <summary>
	/// Pushes and shows a menu; the one beneath is hidden unless keepBeneath.
	/// </summary>
	public void ShowMenu(IMenu menu, bool keepBeneath = false)
	{
		if (CurrentMenu != null && !keepBeneath)
		{
			CurrentMenu.Hide();
		}
		m_MenuStack.Add(menu);
		menu.Show();
		// The camera moves only when a menu is pushed; PopMenu calls Show on the revealed menu but
		// starts no camera transition.
		menu.StartCameraTransition();
	}

	public void PopMenu()
	{
		if (CurrentMenu == null)
		{
			return;
		}
		IMenu top = CurrentMenu;
		m_MenuStack.RemoveAt(m_MenuStack.Count - 1);
		top.Hide();
		// A menu that was kept shown beneath the popped one gets Show a second time here.
		if (CurrentMenu != null)
		{
			CurrentMenu.Show();
		}
	}

	public void DisplayShopMenu(int page, string from)
	{
		MenuShop.InAppFrom = from;
		// Called while the shop is already on top, this only switches the page and does not push a
		// second copy.
		if (CurrentMenu != m_MenuShop)
		{
			ShowMenu(m_MenuShop);
		}
		// Page 0 shows the power-up scroll; any other value shows the in-app scroll.
		m_MenuShop.PowerupScroll.SetActive(page == 0);
		m_MenuShop.InAppScroll.SetActive(page != 0);
	}

	public void DisplayFreeCoinsGemsMenu()
	{
		ShowMenu(m_MenuFreeCoinGem);
	}

	public void DisplayDaredevilPopup(bool keepBeneath)
	{
		ShowMenu(m_MenuDaredevilPopup, keepBeneath);
	}

	public void DisplayMenuHighScore(bool keepBeneath)
	{
		ShowMenu(m_MenuHighScore, keepBeneath);
	}

	public void OnDeathMenuShow(bool keepBeneath)
	{
		ShowMenu(m_MenuDeath, keepBeneath);
	}

	public void DisplaySettingsMenu()
	{
		ShowMenu(m_MenuSettings);
	}

	public void DisplayMissionsMenu()
	{
		ShowMenu(m_MenuMissions);
	}

	public void DisplayFriendsMenu()
	{
		ShowMenu(m_MenuFriends);
	}

	public void DisplayCharacterSelect()
	{
		ShowMenu(m_MenuCharacterSelect);
	}

	public void DisplayMonthlyPopup()
	{
		ShowMenu(m_MenuMonthlyPopup);
	}

	public void DisplayMenuMysteryCard()
	{
		ShowMenu(m_MenuMysteryCard);
	}

	public MenuPlay GetMenuPlay()
	{
		return m_MenuPlay;
	}

	/// <summary>
	/// Starts a new run with the HUD over the main menu.
	/// </summary>
	public void PlayGame()
	{
		GameData.ResetRun();
		GameData.GameState = GameState.Playing;
		PlayerData.NumTimesPlayed++;
		PlayerData.SaveAll();
		ShowMenu(m_MenuPlay, true);
	}

	/// <summary>
	/// Ends the run: banks its coins, keeps the helmets left and the best score.
	/// </summary>
	public void EndGame()
	{
		// Run coins join the spendable balance before it is saved; for example, 1200 held plus 300
		// collected saves 1500.
		GameData.CoinsToSpend += GameData.CoinsCollectedOnRun;
		PlayerData.Coins = GameData.CoinsToSpend;
		PlayerData.Helmet = GameData.HelmetQuantity;
		// Strictly greater, so a run that only equals the best score does not set HitHighscore.
		if (GameData.ScoreOnRun > GameData.BestScore)
		{
			GameData.BestScore = GameData.ScoreOnRun;
			GameData.HitHighscore = true;
		}
		PlayerData.BestScore = GameData.BestScore;
		PlayerData.SaveAll();
		GameData.GameState = GameState.MainMenu;
	}

	public void SetPlayResumeCountdown()
	{
		m_MenuPlay.StartResumeCountdown();
	}

	public void ResumeGame()
	{
		GameData.GameState = GameState.Playing;
		AudioManager.Manager.ResumeAll();
		csGranRun.Instance.PauseObstacleAudio(false);
	}

	public void UpdateCoinDisplay()
	{
		m_MenuPlay.CoinLabel.text = GameData.CoinsCollectedOnRun.ToString();
	}

	public void CloseResurrectionWhiteBack()
	{
		m_ResurrectionWhiteBack.SetActive(false);
	}

	public PurchaseAttempt CanSpendAmountAndPurchase(int amount)
	{
		// A price equal to the balance succeeds and leaves 0; with 499 held, an amount of 500
		// returns NOT_ENOUGH_COINS and changes nothing.
		if (GameData.CoinsToSpend < amount)
		{
			return PurchaseAttempt.NOT_ENOUGH_COINS;
		}
		GameData.CoinsToSpend -= amount;
		PlayerData.Coins = GameData.CoinsToSpend;
		PlayerData.SaveAll();
		return PurchaseAttempt.SUCCESSFUL_PURCHASE;
	}
}
