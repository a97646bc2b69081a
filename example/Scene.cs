/*
 * Builds the whole scene under one root kept inactive until every reference is set. It creates the
 * run's objects, then one menu object for each public NMenuManager field whose type derives from
 * IMenu. It hands each menu to the manager and sizes the menus' arrays before Engine.Fill runs.
 * After Fill it sets item types and shop indices, moves buttons under their holders and adds click
 * sounds. Activating the root last lets Awake and Start run only on the finished scene.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's scene as the editor's scene would hold it: the menus under the UI root and
/// the run's objects, each component filled and given its scene data. Used by the start and the tests.
/// </summary>
public static class Scene
{
	public static NMenuManager Build()
	{
		GameObject root = new GameObject("Scene");
		// Components added under an inactive root get no Awake until the root is activated again
		// at the end of Build.
		root.SetActive(false);

		// The run
		csGranRun run = Add<csGranRun>(root, "GranRun");
		Add<GamePlayer>(root, "Player");
		Add<GameAudioController>(root, "GameAudio");
		AudioManager audio = Add<AudioManager>(root, "Audio");
		// The music source loops and plays on awake
		audio.Music.loop = true;
		audio.Music.Play();
		Add<AnimationSpeedController>(root, "AnimationSpeed");
		Add<GameCoinManager>(root, "Coins");

		// The UI root and the menus. The menus come before their manager in the scene, so their
		// Start runs before the manager's Start hides them.
		GameObject ui = new GameObject("UI Root");
		ui.transform.SetParent(root.transform, false);
		ui.AddComponent<NGUIResolutionManager>();
		// The two lists run in step: menuFields[i] is the field that menus[i] was made for.
		List<FieldInfo> menuFields = new List<FieldInfo>();
		List<IMenu> menus = new List<IMenu>();
		// GetFields with no flags returns public fields only. Each menu object is named after its
		// field, so a lookup by name finds m_MenuShop.
		foreach (FieldInfo field in typeof(NMenuManager).GetFields())
		{
			if (typeof(IMenu).IsAssignableFrom(field.FieldType))
			{
				GameObject go = new GameObject(field.Name);
				go.transform.SetParent(ui.transform, false);
				menuFields.Add(field);
				menus.Add((IMenu)go.AddComponent(field.FieldType));
			}
		}
		GameObject menuObject = new GameObject("Menus");
		menuObject.transform.SetParent(ui.transform, false);
		NMenuManager manager = menuObject.AddComponent<NMenuManager>();
		for (int i = 0; i < menus.Count; i++)
		{
			// SetValue fills the manager's field with its menu. The menu then moves under the
			// manager's object, keeping its local transform.
			menuFields[i].SetValue(manager, menus[i]);
			menus[i].transform.SetParent(menuObject.transform, false);
		}
		// These sizes are set before Fill and are indexed below by the same counts, for example
		// four consumable types for ConsumableItems[0] to [3].
		manager.m_MenuPause.MissionTabs = new MissionTabObject[3];
		manager.m_MenuDailyTask.TaskPanels = new MenuDailyTask.TaskPanel[PlayerData.DailyRewards.Length];
		manager.m_MenuShop.ConsumableItems = new MenuShop.ShopConsumable[4];
		manager.m_MenuShop.PowerupItems = new MenuShop.ShopPowerup[4];
		// Nine in-app rows take store entries 0 to 8 below, gems_small to coin_doubler; entry 9,
		// resource_pack, goes to the two resource rows.
		manager.m_MenuShop.InAppItems = new MenuShop.InAppItem[9];
		manager.m_MenuShop.ResourceItems = new MenuShop.ResourceItem[2];
		foreach (IMenu menu in menus)
		{
			Engine.Fill(menu);
		}
		Engine.Fill(manager);

		// Each tab gets a single Star child. Its skip button is renamed with the tab's name so the
		// three buttons have distinct names, which Program's Tap matches on.
		foreach (MissionTabObject tab in manager.m_MenuPause.MissionTabs)
		{
			tab.Stars = new GameObject[] { new GameObject("Star") };
			tab.Stars[0].transform.SetParent(tab.transform, false);
			tab.SkipMissionButton.name = tab.name + ".SkipMissionButton";
		}
		MenuShop shop = manager.m_MenuShop;
		MenuShop.ItemType[] consumables = { MenuShop.ItemType.SuperBoost, MenuShop.ItemType.Helmet, MenuShop.ItemType.BonusBlast, MenuShop.ItemType.MysteryCard };
		for (int i = 0; i < consumables.Length; i++)
		{
			shop.ConsumableItems[i].itemType = consumables[i];
		}
		MenuShop.ItemType[] powerups = { MenuShop.ItemType.Magnet, MenuShop.ItemType.Glider, MenuShop.ItemType.Double_Jump, MenuShop.ItemType.Score_Doubler };
		for (int i = 0; i < powerups.Length; i++)
		{
			shop.PowerupItems[i].itemType = powerups[i];
			// Every power-up gets one level sprite per MagnetPrices entry, each named like
			// "PowerupItems[1].FullLevels[0]" on the shop object.
			shop.PowerupItems[i].FullLevels = new tk2dSprite[PlayerData.MagnetPrices.Length];
			for (int j = 0; j < shop.PowerupItems[i].FullLevels.Length; j++)
			{
				shop.PowerupItems[i].FullLevels[j] = Add<tk2dSprite>(shop.gameObject, "PowerupItems[" + i + "].FullLevels[" + j + "]");
			}
		}
		for (int i = 0; i < shop.InAppItems.Length; i++)
		{
			shop.InAppItems[i].inAppArrayPos = i;
		}
		// The rider packs are sold through the resource pack
		shop.ResourceItems[0].inAppArrayPos = 9;
		shop.ResourceItems[0].CharacterId = BMXCharacterBikeIds.Characters.Basketball_Boy;
		shop.ResourceItems[1].inAppArrayPos = 9;
		shop.ResourceItems[1].CharacterId = BMXCharacterBikeIds.Characters.Bomber_Girl;

		// Rows sit in their lists and buttons on the objects that slide and hide
		foreach (MenuShop.ShopConsumable row in shop.ConsumableItems) Under(row.BuyButton, shop.PowerupScroll);
		foreach (MenuShop.ShopPowerup row in shop.PowerupItems) Under(row.BuyButton, shop.PowerupScroll);
		foreach (MenuShop.InAppItem row in shop.InAppItems) Under(row.BuyButton, shop.InAppScroll);
		foreach (MenuShop.ResourceItem row in shop.ResourceItems) Under(row.BuyButton, shop.InAppScroll);
		MenuMain2 main = manager.m_MenuMain;
		// Each main-menu button moves under its holder, so showing, hiding or sliding the holder
		// carries the button with it.
		Under(main.TapToPlay, main.TapToPlayObject);
		Under(main.Settings, main.SettingsObject);
		Under(main.Daily, main.DailyObject);
		Under(main.Friends, main.FriendsObject);
		Under(main.Characters, main.CharactersObject);
		Under(main.Shop, main.ShopObject);
		Under(main.RobotButton, main.RobotButtonObject);
		Under(main.FreeStuff, main.FreeButtonObject);
		MenuPause pause = manager.m_MenuPause;
		Under(pause.ResumeButton, pause.ResumeObject);
		Under(pause.HomeButton, pause.HomeObject);
		Under(pause.ShopButton, pause.ShopObject);
		Under(pause.SettingsButton, pause.SettingsObject);
		MenuFreeCoinGem free = manager.m_MenuFreeCoinGem;
		Under(free.LikeFacebook, free.FacebookHolder);
		Under(free.LikeTwitter, free.TwitterHolder);
		Under(free.WatchVideo, free.VideoAdHolder);
		MenuResurrection revive = manager.m_MenuResurrection;
		Under(revive.ButtonSaveMe, revive.GemButton);
		Under(revive.ButtonTutorial, revive.TutorialButton);
		Under(revive.ButtonVideo, revive.VideoButton);

		// One rider manager serves the run and the high-score menu
		manager.m_MenuHighScore.CharacterBikeManager = run.CharacterBikeManager;
		manager.m_MenuHighScore.CharacterHolder = run.CharacterHolder;

		// Click sounds on the main menu's buttons
		AddClickSound(manager.m_MenuMain.Shop, ButtonSoundController.BUTTON_TYPE.STANDARD_BUTTON);
		// The shop's back button gets the back click sound; the main menu's shop button gets the
		// standard one.
		AddClickSound(manager.m_MenuShop.Back, ButtonSoundController.BUTTON_TYPE.BACK_BUTTON);

		// Activation runs Awake for every component built above, and Start follows before their
		// first frame.
		root.SetActive(true);
		return manager;
	}

	/// <summary>
	/// The new object sits under the parent with a local transform, and Fill runs on the component
	/// before it is returned.
	/// </summary>
	static T Add<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		T component = go.AddComponent<T>();
		Engine.Fill(component);
		return component;
	}

	/// <summary>
	/// Passing false keeps the button's local position, so it keeps its place relative to the new
	/// holder.
	/// </summary>
	static void Under(Component button, GameObject parent)
	{
		button.transform.SetParent(parent.transform, false);
	}

	/// <summary>
	/// The sound controller goes on the button's own object and is linked to it through uiItem.
	/// </summary>
	static void AddClickSound(tk2dUIItem button, ButtonSoundController.BUTTON_TYPE type)
	{
		ButtonSoundController sound = button.gameObject.AddComponent<ButtonSoundController>();
		sound.uiItem = button;
		sound.ButtonType = type;
	}
}
