using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Park = BMXEnvironmentSet.Park;

public class RunTests : GameTest
{
	static BMXEnvironmentManager Env => BMXEnvironmentManager.Instance;
	static System.Collections.Generic.List<AudioClip> Sounds => AudioManager.Manager.Sounds.PlayedOneShots;
	static GameAudioController Clips => GameAudioController.Instance;

	// Clips pause and resume with the game, follow slow motion and, in the tutorial, its speed
	[Fact]
	public void AnimationSpeedsFollowTheGame()
	{
		new GameObject("Speeds").AddComponent<AnimationSpeedController>();
		GameObject rider = new GameObject("Rider");
		AnimationState ride = rider.AddComponent<Animation>().AddClip("Ride");
		rider.AddComponent<AnimationSpeed>();
		PlayerData.CompletedTutorial = true;
		Engine.Frame(FRAME);
		GameData.GameState = GameState.Pause;
		Engine.Frame(FRAME);
		Assert.Equal(0f, ride.speed);
		GameData.GameState = GameState.Playing;
		Engine.Frame(FRAME);
		Assert.Equal(1f, ride.speed);
		GameData.UpdateTimeMultiplier = 0.5f;
		Engine.Frame(FRAME);
		Assert.Equal(0.5f, ride.speed);
		PlayerData.CompletedTutorial = false;
		GameData.TutorialSpeed = 0.5f;
		Run(0.2f);
		Assert.Equal(0.25f, ride.speed);
	}

	// Setting up the world loads every tile entry from Resources
	[Fact]
	public void StartLoadsEveryTile()
	{
		Env.UnloadEnvironment(enCellTheme.NewYork);
		StartGame(false);
		Assert.True(Env.AssetData.Count > 40);
		foreach (BMXEnvironmentAssetData tile in Env.AssetData)
			Assert.Equal(Path.GetFileName(tile.Path), tile.ObjectData.name);
	}

	// A tile whose asset is missing logs one error and stays null; the rest load
	[Fact]
	public void MissingTileLogsAndStaysNull()
	{
		Env.Initialise();
		Env.UnloadEnvironment(enCellTheme.NewYork);
		var missing = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Missing");
		var log = new StringWriter();
		TextWriter err = Console.Error;
		Console.SetError(log);
		try
		{
			Env.LoadEnvironment(enCellTheme.NewYork);
		}
		finally
		{
			Console.SetError(err);
			Env.AssetData.Remove(missing);
		}
		Assert.Single(log.ToString().Split('\n'), l => l.Contains("Issue loading"));
		Assert.Contains("from path: Env/SkateTiles/Tile_Missing", log.ToString());
		Assert.Null(missing.ObjectData);
		Assert.NotNull(Park.LakeEnd.ObjectData);
	}

	// Loading the loaded theme keeps its tiles; after UnloadEnvironment they are gone and a load loads again
	[Fact]
	public void UnloadThenLoadAgain()
	{
		StartGame(false);
		GameObject hill = BMXEnvironmentSet.New_York.Hill1.ObjectData;
		Assert.NotNull(hill);
		Env.LoadEnvironment(enCellTheme.NewYork);
		Assert.Same(hill, BMXEnvironmentSet.New_York.Hill1.ObjectData);
		Env.UnloadEnvironment(enCellTheme.NewYork);
		Assert.Null(BMXEnvironmentSet.New_York.Hill1.ObjectData);
		Assert.Null(Park.LakeTile.ObjectData);
		Env.LoadEnvironment(enCellTheme.NewYork);
		Assert.Equal("Tile_Grass_Slope", BMXEnvironmentSet.New_York.Hill1.ObjectData.name);
		Assert.NotSame(hill, BMXEnvironmentSet.New_York.Hill1.ObjectData);
		Assert.NotNull(Park.LakeTile.ObjectData);
	}

	// The helper gives the loaded city or park tile for the subtheme and the cell type
	[Fact]
	public void HelperPicksCityAndParkTiles()
	{
		StartGame(false);
		var cell = new stCell();
		Assert.Equal("Tile_Grass_Bridge_1Left", BMXEnvironmentHelper.GetCityBridge(cell, enCellType.Bridge_Left_Lane).name);
		Assert.Equal("Tile_Grass_Hills", BMXEnvironmentHelper.GetRandomStraightTile(cell, true).name);
		Assert.Equal("Tile_Grass_Hills2Beach", BMXEnvironmentHelper.GetParkGate(cell).name);
		Assert.Equal("Tile_Grass_Slope", BMXEnvironmentHelper.GetRandomHillTile(cell).name);
		GameData.CurrentSubTheme = enCellSubTheme.Park;
		Assert.Equal("Tile_Grass_Beach2Hills", BMXEnvironmentHelper.GetParkGate(cell).name);
		Assert.Equal("Tile_Grass_Underpass_BeachStart", BMXEnvironmentHelper.GetUnderpassStart(cell).name);
		Park.previousParkSection = Park.ParkSection.Grass;
		Park.currentParkSection = Park.ParkSection.Pavement;
		Assert.Same(Park.Pavement1.ObjectData, BMXEnvironmentHelper.GetRandomStraightTile(cell, true));
		Assert.Same(Park.Pavement1Bridge.ObjectData, BMXEnvironmentHelper.GetSmallBridge(cell));
	}

	// The scene's buttons play the standard click and the back click
	[Fact]
	public void ButtonsPlayTheirClicks()
	{
		StartGame();
		Tap(Manager.m_MenuMain.Shop);
		Tap(Manager.m_MenuShop.Back);
		Assert.Single(Sounds, c => c == Clips.StandardUIClick);
		Assert.Single(Sounds, c => c == Clips.BackUIClick);
	}

	// NONE plays nothing; a disabled button is silent; enabling again gives one click, not two
	[Fact]
	public void ButtonSoundNoneAndDisabled()
	{
		StartGame(false);
		var go = new GameObject("Button");
		go.SetActive(false);
		var item = go.AddComponent<tk2dUIItem>();
		var sound = go.AddComponent<ButtonSoundController>();
		sound.uiItem = item;
		sound.ButtonType = ButtonSoundController.BUTTON_TYPE.NONE;
		go.SetActive(true);
		item.Tap();
		Assert.DoesNotContain(Clips.BackUIClick, Sounds);
		sound.ButtonType = ButtonSoundController.BUTTON_TYPE.STANDARD_BUTTON;
		sound.enabled = false;
		sound.enabled = true;
		sound.enabled = false;
		item.Tap();
		Assert.DoesNotContain(Clips.StandardUIClick, Sounds);
		sound.enabled = true;
		item.Tap();
		Assert.Single(Sounds, c => c == Clips.StandardUIClick);
	}

	static void Spin(CoinCircleGenerator ring, float seconds)
	{
		for (float t = 0f; t < seconds - 1e-4f; t += FRAME)
		{
			Engine.Frame(FRAME);
			ring.OnUpdate();
		}
	}

	// The ring spawns into the cell, spreads and spins, then after 0.5 s pays each active coin into the run
	[Fact]
	public void CoinRingSpreadsSpinsAndPays()
	{
		StartGame();
		Tap(Manager.m_MenuMain.TapToPlay);
		stCell cell = new stCell();
		GameCoinManager manager = GameCoinManager.GetInstance();
		var ring = new CoinCircleGenerator();
		Vector3 centre = new Vector3(0f, 1f, 20f);
		ring.OnStart(cell, manager, 8, centre);
		Coin[] coins = cell.m_Coins.ToArray();
		Assert.Equal(8, coins.Length);
		Spin(ring, 1f);
		Vector3 before = coins[0].transform.position;
		Assert.InRange(Vector3.Distance(before, centre), 0.4f, 0.55f);
		Spin(ring, 0.5f);
		Assert.True(Vector3.Distance(before, coins[0].transform.position) > 0.05f);
		manager.DestroyCoin(coins[3], CoinDestroyReason.PLAYER_PICKUP);
		GamePlayer.GamePlayerPlayerState = PlayerState.Flying;
		ring.CollectAllCoins(manager);
		Spin(ring, 0.4f);
		Assert.Equal(0, GameData.CoinsCollectedOnRun);
		Spin(ring, 0.3f);
		GamePlayer.GamePlayerPlayerState = PlayerState.Running;
		Assert.Equal(7, GameData.CoinsCollectedOnRun);
		Assert.Equal(70, GameData.ScoreOnRun);
		Assert.Equal(7, Mission.OneStarMissions[2].Progress);
		Assert.Equal("7", Manager.m_MenuPlay.CoinLabel.text);
		Assert.Same(coins[3], Assert.Single(cell.m_Coins));
		Assert.False(coins.Any(c => c.IsActive) || ring.active);
		Assert.Single(Sounds, c => c == Clips.Coin);
		ring.Release();
		Assert.All(coins, c => Assert.Same(manager.transform, c.transform.parent));
	}

	// Coins follow the jump's arc into the cell, marked FromCurve, more at a higher run speed
	[Fact]
	public void CoinArcFollowsTheJump()
	{
		StartGame(false);
		GameCoinManager manager = GameCoinManager.GetInstance();
		var cell = new stCell();
		Vector3 start = new Vector3(1f, 0f, 10f);
		GameData.PlayerRunSpeed = 0.64f;
		CoinCurveGenerator.GenerateCurve(start, 4f, cell, manager, 5, 10, CoinCurveGenerator.JumpType.STANDARD, false, 1f);
		Assert.Equal(8, cell.m_Coins.Count);
		Assert.True(cell.m_Coins.All(c => c.FromCurve && c.IsActive));
		Assert.True(Vector3.Distance(start, cell.m_Coins[0].transform.position) < 1e-4f);
		Assert.True(Vector3.Distance(start + Vector3.forward * 4f, cell.m_Coins[7].transform.position) < 1e-4f);
		Assert.InRange(cell.m_Coins[4].transform.position.y, 0.8f, 1.25f);

		// A spring jump is 2.5 times longer and higher, centred on the position, its ends trimmed
		var spring = new stCell();
		GameData.PlayerRunSpeed = 0.8f;
		CoinCurveGenerator.GenerateCurve(start, 4f, spring, manager, 5, 10, CoinCurveGenerator.JumpType.SPRING, true, 1f);
		Assert.Equal(10, spring.m_Coins.Count);
		Vector3 first = spring.m_Coins[0].transform.position, last = spring.m_Coins[9].transform.position;
		Assert.InRange(first.z + last.z, 19.8f, 20.2f);
		Assert.InRange(first.z, 6f, 8f);
		Assert.True(first.y > 2f && spring.m_Coins.Max(c => c.transform.position.y) > 3.5f);
	}

	HelmetControllerFootballer Wear(out GameObject helmet, out GameObject magnet)
	{
		StartGame();
		Tap(Manager.m_MenuMain.TapToPlay);
		var head = new GameObject("Rider").AddComponent<HelmetControllerFootballer>();
		Engine.Fill(head);
		helmet = new GameObject("Helmet");
		magnet = new GameObject("MagnetHelmet");
		head.Setup(helmet, magnet, head.transform);
		return head;
	}

	// Helmets hang hidden on the head; one from stock for 30 s, hidden at 0; the mega ramp's is free; the magnet helmet
	[Fact]
	public void HelmetSpendsOneForThirtySeconds()
	{
		PlayerPrefs.SetInt("Helmet", 2);
		HelmetControllerFootballer head = Wear(out GameObject helmet, out GameObject magnet);
		MenuPlay hud = Manager.m_MenuPlay;
		Assert.Same(head.HelmetBone, magnet.transform.parent);
		Assert.False(helmet.activeSelf || magnet.activeSelf || head.OptionalItemToDisable.activeSelf);
		Assert.True(head.ShowHelmet());
		Assert.False(head.ShowHelmet());
		Assert.Equal(1, GameData.HelmetQuantity);
		Assert.True(helmet.activeSelf && hud.HelmetIcon.activeSelf);
		Assert.False(head.HatHair.activeSelf);
		Assert.Equal("30", hud.HelmetTime.text);
		Assert.Equal(1, Mission.OneStarMissions[0].Progress);
		Assert.Single(Sounds, c => c == Clips.HelmetEquip);
		Assert.False(head.UpdateHelmet(29f));
		Assert.True(head.UpdateHelmet(1f));
		Assert.False(helmet.activeSelf || hud.HelmetIcon.activeSelf || head.IsActive());
		Assert.True(head.HatHair.activeSelf);
		head.ShowHelmetForMegaRamp();
		Assert.True(head.IsActive() && hud.HelmetIcon.activeSelf);
		Assert.Equal(1, GameData.HelmetQuantity);
		Assert.Equal(30f, GameData.HelmetTimeRemaining);
		head.ShowMagnetHelmet();
		Assert.True(magnet.activeSelf);
		head.HideMagnetHelmet();
		Assert.False(magnet.activeSelf);

		// The helmet spent stays spent after the run and a new start
		Manager.EndGame();
		Engine.Clear();
		StartGame();
		Assert.Equal(1, GameData.HelmetQuantity);
	}

	// A rider whose helmets were never set up spends none
	[Fact]
	public void HelmetBeforeSetupIsRefused()
	{
		PlayerPrefs.SetInt("Helmet", 2);
		StartGame();
		Tap(Manager.m_MenuMain.TapToPlay);
		var head = new GameObject("Rider").AddComponent<HelmetController>();
		Engine.Fill(head);
		Assert.False(head.ShowHelmet());
		Assert.Equal(2, GameData.HelmetQuantity);
	}

	// With no helmet left ShowHelmet refuses: nothing shown, no sound or mission, the HUD power-up off
	[Fact]
	public void NoHelmetLeftIsRefused()
	{
		HelmetControllerFootballer head = Wear(out GameObject helmet, out _);
		GameObject icon = Manager.m_MenuPlay.HelmetIcon;
		icon.SetActive(true);
		Assert.False(head.ShowHelmet());
		Assert.False(helmet.activeSelf || icon.activeSelf || head.IsActive());
		Assert.Equal(0, GameData.HelmetQuantity);
		Assert.Equal(0, Mission.OneStarMissions[0].Progress);
		Assert.DoesNotContain(Clips.HelmetEquip, Sounds);
	}

	// The jetpack loads hidden onto its bone, swaps with the cape and fires both flames
	[Fact]
	public void JetpackSwapsWithTheCape()
	{
		var rider = new GameObject("Rider").AddComponent<JetpackController>();
		Engine.Fill(rider);
		rider.Setup(rider.transform);
		GameObject pack = rider.JetpackBone.GetChild(0).gameObject;
		JetpackParticles flames = pack.GetComponent<JetpackParticles>();
		Assert.False(pack.activeSelf);
		rider.ShowJetpack();
		Assert.True(pack.activeSelf);
		Assert.False(rider.Cape.activeSelf);
		rider.Jump();
		Assert.True(flames.LeftFlame.isPlaying && flames.RightFlame.isPlaying);
		rider.HideJetpack();
		Assert.False(pack.activeSelf);
		Assert.True(rider.Cape.activeSelf);
	}

	// The UI root's manual height is 1133 from Awake
	[Fact]
	public void UiRootHeightIs1133()
	{
		StartGame(false);
		Assert.Equal(1133, Manager.transform.parent.GetComponent<UIRoot>().manualHeight);
	}
}
