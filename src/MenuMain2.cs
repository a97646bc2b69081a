/*
 * Drives the main menu panel. Start hooks each button's click to a handler, records the resting
 * local positions of the animated objects and then parks them at offset positions. Show either
 * runs a six-second loading bar on the first display or goes straight to the camera transition and
 * AnimatedShow, which slides everything back to the recorded positions. Most button handlers run
 * AnimatedHide, which slides the objects out by the same offsets and, after the tween time, calls
 * an action that opens another menu; m_Animating blocks the guarded handlers meanwhile. Watched
 * videos are reported to VideoShown, which either grants a gem or opens the mystery card menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuMain2 : IMenu
{
	private const float ADVERT_HEIGHT_OFFSET = 0f;
	/// <summary>
	/// Incremented on each Show, so it counts how many times this panel has been displayed during
	/// the component's lifetime.
	/// </summary>
	private int timesShown;

	public TweenScale wobbleTween;
	/// <summary>
	/// True from the start of AnimatedHide until its finish action has run, so only one
	/// hide-and-open sequence runs at a time.
	/// </summary>
	private bool m_Animating;

	public tk2dUIItem TapToPlay;
	public tk2dUIItem Settings;
	public tk2dUIItem RobotButton;
	public tk2dUIItem WhatsNewButton;
	public tk2dUIItem ResourcePackButton;
	public tk2dUIItem Daily;
	public tk2dUIItem Friends;
	public tk2dUIItem Characters;
	public tk2dUIItem Shop;
	public tk2dUIItem FreeStuff;
	public tk2dUIItem MysteryCards;

	public tk2dTextMesh FreeStuffFront;
	public tk2dTextMesh FreeStuffBack;

    public GameObject FreeButtonObject;
    public GameObject PaintSplatObject;
	public GameObject TapToPlayObject;
    public GameObject SettingsObject;
	public GameObject RobotButtonObject;
	public GameObject DailyObject;
    public GameObject FriendsObject;
    public GameObject CharactersObject;
    public GameObject ShopObject;

	public tk2dSprite PaintSplat;

    /// <summary>
    /// These are added to the recorded positions to get the hidden state, and each also adds 1 to
    /// z. For example, a button resting at (2, -4, 0) is parked at (5, -4, 1) with RightOffset.
    /// </summary>
    private Vector3 RightOffset = new Vector3(3f, 0, 1f);
    private Vector3 UpOffset = new Vector3(0, 5f, 1f);
    private Vector3 DownOffset = new Vector3(0, -5f, 1f);

    /// <summary>
    /// The positions that Start assigns are the resting ones. AnimatedShow tweens back to them,
    /// while AnimatedHide and ResetTransformsForAnimation add the offsets above to them.
    /// </summary>
    private Vector3 origEventsPos;
    private Vector3 origSettingsPos;
    private Vector3 origEventsRightPos;
    private Vector3 origTapToPlayPos;
    private Vector3 origMissionsPos;
    private Vector3 origDailyPos;
    private Vector3 origFriendsPos;
    private Vector3 origCharactersPos;
    private Vector3 origShopPos;
    private Vector3 origPaintSplatPos;
    private Vector3 origFreeButtonPos;
    private Vector3 origRobotButtonPos;
    private Vector3 origResourcePackButtonPos;
    private Vector3 origWhatsNewButtonPos;
    private Vector3 origMysteryCardButtonPos;

	public GameObject Preloader;
	public tk2dClippedSprite LoadingBar;
	public GameObject LoadingText;

	/// <summary>
	/// Set once Show has created the character. Hide clears it, so the next Show after a hide
	/// creates the character again.
	/// </summary>
	private bool createdCharacter;
	/// <summary>
	/// Stops MoveBottomButtons from starting a second move while one is in progress.
	/// </summary>
	private bool movingButtons;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		// Both sizes are set from the screen ratio before anything is shown.
		SetPaintSplatSize();
		SetPreloaderSize();
		this.TapToPlay.OnClick += TapToPlayOnClick;
		this.Settings.OnClick += SettingsButtonOnClick;
		this.Daily.OnClick += DailyButtonOnClick;
		this.Friends.OnClick += FriendsButtonOnClick;
		this.Characters.OnClick += CharactersButtonOnClick;
		this.Shop.OnClick += ShopButtonOnClick;
		this.FreeStuff.OnClick += FreeStuffOnClick;
		this.MysteryCards.OnClick += MysteryCardOnClick;
		this.WhatsNewButton.OnClick += MonthlyPopupOnClick;
		this.ResourcePackButton.OnClick += ResourcePackButtonOnClick;
		// VideoShown compares the string it receives against the placement names passed to
		// ShowVideo in the click handlers.
		AVUnityAdsManager.Instance.OnVideoWatched += VideoShown;

        // The resting positions must be read before ResetTransformsForAnimation moves the objects.
        // In the other order, the offsets would be stored as resting positions and every show
        // would slide objects only back to their parked spots.
        origSettingsPos = SettingsObject.transform.localPosition;
        origTapToPlayPos = TapToPlayObject.transform.localPosition;
        origDailyPos = DailyObject.transform.localPosition;
        origFriendsPos = FriendsObject.transform.localPosition;
        origCharactersPos = CharactersObject.transform.localPosition;
        origPaintSplatPos = PaintSplatObject.transform.localPosition;
        origFreeButtonPos = FreeButtonObject.transform.localPosition;
        origRobotButtonPos = RobotButtonObject.transform.localPosition;
        origMysteryCardButtonPos = MysteryCards.gameObject.transform.localPosition;
        origWhatsNewButtonPos = WhatsNewButton.gameObject.transform.localPosition;
        origResourcePackButtonPos = ResourcePackButton.gameObject.transform.localPosition;
        origShopPos = ShopObject.transform.localPosition;

        // Parks every object away from its resting spot so that the first AnimatedShow slides it
        // in.
        ResetTransformsForAnimation();
	}

	private void FreeStuffOnClick()
	{
		// Only the video is requested here; the gem is granted later in VideoShown.
		AVUnityAdsManager.Instance.ShowVideo("mainMenuGem");
	}

	private void VideoShown(string watched)
	{
		if (watched == "mainMenuGem")
		{
			// When another dialog is already open, only the message is skipped; the gem is still
			// granted below.
			if (!AVMsgBox.IsShowingDialog())
			{
				AVMsgBox.Show("Reward ", "You earned " + 1 + " Gem(s)!", AVMsgBoxType.OK, delegate(AVMsgBoxResponse response) 
				{
				});
			}
			PlayerData.GemVideoWatched();
			// GemsToSpend is incremented first and then copied to PlayerData.Gems, so both hold
			// the same count afterwards; for example, 4 becomes 5 in both.
			GameData.GemsToSpend++;
			PlayerData.Gems = GameData.GemsToSpend;
		}
		else if (watched == "mysteryCard")
		{
			NMenuManager.Manager.DisplayMenuMysteryCard();
		}
	}

	/// <summary>
	/// Only screens whose height-to-width ratio exceeds 1.67 change the preloader's scale; shorter
	/// screens keep it as set.
	/// </summary>
	private void SetPreloaderSize()
	{
		float f = (float)Screen.height / (float)Screen.width;
		if (f > 1.67f)
		{
			// Because f is above 1.67 here, f / 1.66666663 is always the larger term. On a
			// 1080x2160 screen f is 2, so all three scale axes grow by about 1.2.
			this.Preloader.transform.localScale *= Mathf.Max(1.66666663f / f, f / 1.66666663f);
		}
	}
	private void SetPaintSplatSize()
	{
		if (PaintSplat != null)
		{
			float f = (float)Screen.height / (float)Screen.width;
			Vector3 scale = PaintSplat.scale;
			// Only x is scaled, by 1.66666663 / f, whatever the ratio. A 1080x2160 screen (f = 2)
			// narrows the splat to about 0.83 of its width, while screens with a ratio below
			// 1.6667 stretch it.
			scale.x = PaintSplat.scale.x * (1.66666663f / f);
			PaintSplat.scale = scale;
		}
	}

	private void EventsRight_OnClick()
	{
	}

	private void EventsOnClick()
	{
	}

	private void OnLogoClick()
	{
		// Reset comes before Play so that each click plays the wobble from its beginning.
		this.wobbleTween.enabled = true;
		this.wobbleTween.Reset();
		this.wobbleTween.Play(true);
	}

	/// <summary>
	/// Tap to play on click.
	/// </summary>
	private void TapToPlayOnClick()
	{
        // Ignored while another button's hide runs, so its menu cannot open over the run.
        if (!m_Animating)
        {
            // The game starts at once, unlike the other buttons whose menus open only after the
            // hide, and this hide finishes with no action.
            NMenuManager.Manager.PlayGame();
            StartCoroutine(AnimatedHide(delegate()
            {
            }));
            AudioManager.Manager.PlaySound(GameAudioController.Instance.MenuBongoTry);
        }
	}

	private void MysteryCardOnClick()
	{
		AVUnityAdsManager.Instance.ShowVideo("mysteryCard");
	}

	private void ResourcePackButtonOnClick()
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate()
			{
				NMenuManager.Manager.DisplayDaredevilPopup(false);
			}));
            GameAudioController.PlayMenuForward();
		}
	}

	private void MonthlyPopupOnClick()
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate()
			{
				NMenuManager.Manager.DisplayMonthlyPopup();
			}));
            GameAudioController.PlayMenuForward();
		}
	}

	private void HideRobotButton()
	{
		RobotButton.gameObject.SetActive(false);
	}
	
	private void HideResourcePackButton()
	{
		// Show calls this on every display, so this button stays inactive whenever the panel has
		// been shown.
		ResourcePackButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Settings button on click.
	/// </summary>
	private void SettingsButtonOnClick()
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate()
			{
				NMenuManager.Manager.DisplaySettingsMenu();
			}));
            GameAudioController.PlayMenuForward();
		}
	}

	/// <summary>
	/// Missions button on click.
	/// </summary>
	private void MissionsButtonOnClick()
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate()
			{
				NMenuManager.Manager.DisplayMissionsMenu();
			}));
            GameAudioController.PlayMenuForward();
		}
	}

	/// <summary>
	/// Daily button on click.
	/// </summary>
	private void DailyButtonOnClick()
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate()
			{
				NMenuManager.Manager.DisplayMissionsMenu();
			}));
            GameAudioController.PlayMenuForward();
		}
	}
	
	/// <summary>
	/// Friends button on click.
	/// </summary>
	private void FriendsButtonOnClick()
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate()
			{
				NMenuManager.Manager.DisplayFriendsMenu();
			}));
            GameAudioController.PlayMenuForward();
		}
	}
	
	/// <summary>
	/// Characters button on click.
	/// </summary>
	private void CharactersButtonOnClick()
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate()
			{
				NMenuManager.Manager.DisplayCharacterSelect();
			}));
            GameAudioController.PlayMenuForward();
		}
	}

	/// <summary>
	/// Shop button on click.
	/// </summary>
	private void ShopButtonOnClick()
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate()
			{
				NMenuManager.Manager.DisplayShopMenu(0, "MainMenu");
			}));
            GameAudioController.PlayMenuForward();
		}
	}

	/// <summary>
	/// Shows the panel
	/// </summary>
	public override void Show()
	{
		// A stored 0 becomes 1 on the first show; any other value is left as it is.
		if (PlayerData.ShownMonthlyPopup == 0)
		{
			PlayerData.ShownMonthlyPopup = 1;
		}
		//check if player is signed in with facebook, hide robot button if so
		if (PlayerData.SignedInToFacebook != 0)
		{
			HideRobotButton();
		}
		// Unlike the robot button, this button is hidden on every show with no condition.
		HideResourcePackButton();
		this.timesShown++;
		if (this.timesShown > 1 && PlayerData.NumTimesPlayed > 1 && !GameData.JustShownAd)
		{
		}
		// The character is created only on the first Show after Start or after a Hide. At that
		// point the run's character, bike and costumes are copied from the player's current
		// selections.
		if (!createdCharacter)
		{
			csGranRun.Instance.CreateCharacter(false, true);
			GameData.CharacterUsedOnRun = PlayerData.CharacterSelected;
			GameData.BikeUsedOnRun = PlayerData.BikeSelected;
			GameData.BikeCostumeUsedOnRun = GameData.CurrentBikeCostume;
			GameData.CharacterCostumeUsedOnRun = PlayerData.CharacterCostumeSelected;
		}
		createdCharacter = true;
		base.Show();
		// ShownMenuBefore is read through MenuMain rather than this instance. So only the first
		// Show, or the first one after quitting through the back button, runs the loading bar.
		if (MenuMain.ShownMenuBefore)
		{
			Preloader.SetActive(false);
			LoadingBar.gameObject.SetActive(false);
			LoadingText.gameObject.SetActive(false);
			StartCameraTransition();
			StartCoroutine(AnimatedShow());
			if(AVUnityAdsManager.Instance.VideoAvailable("mainMenuGem") && PlayerData.CanShowGemVideo())
			{
				FreeStuff.gameObject.SetActive(true);
			}
			else
			{
				FreeStuff.gameObject.SetActive(false);
			}

		}
		else
		{
			Preloader.SetActive(true);
			LoadingBar.gameObject.SetActive(true);
			LoadingText.gameObject.SetActive(true);
			MenuMain.ShownMenuBefore = true;

			// FakeLoading finishes the show steps once its bar has filled.
			StartCoroutine(FakeLoading());
		}
	}

	private IEnumerator FakeLoading()
	{
		float waitTime = 0;

		// Length of the loading bar run, in seconds.
		float timeToWait = 6f;

		// Stops early if the panel is hidden mid-load; its next Show runs the show steps.
		while(waitTime < timeToWait && IsPanelShowing())
		{
			waitTime += Time.deltaTime;

			// The clip width grows from half to full over the wait. For example, at 3 of 6 seconds
			// it is 0.5 + 0.5 * 0.5 = 0.75.
			LoadingBar.ClipRect = new Rect(0,0,0.5f + 0.5f * (waitTime/timeToWait), 1);

			yield return new WaitForEndOfFrame();
		}
		// This is also reached when the loop ended because the panel was hidden, in which case
		// nothing more is shown.
		if (!IsPanelShowing())
		{
			yield break;
		}
		// These are the same steps that Show runs directly once the menu has been shown before.
		Preloader.SetActive(false);
		LoadingBar.gameObject.SetActive(false);
		LoadingText.gameObject.SetActive(false);
		StartCameraTransition();
		StartCoroutine(AnimatedShow());
		// The free gem button needs an available video and PlayerData.CanShowGemVideo().
		if(AVUnityAdsManager.Instance.VideoAvailable("mainMenuGem") && PlayerData.CanShowGemVideo())
		{
			FreeStuff.gameObject.SetActive(true);
		}
		else
		{
			FreeStuff.gameObject.SetActive(false);
		}
	}
	
	public override void StartCameraTransition()
	{
		// Moves the camera straight to the main menu shot. Both show paths call this before
		// AnimatedShow.
		csGranRun.Instance.ApplyInstantCameraTransform(CutsceneCameraTransform.AGR2_MAINMENU, true);
	}
		
	/// <summary>
	/// Hides the panel
	/// </summary>
	public override void Hide()
	{
		// Cleared so that the next Show creates the character again.
		createdCharacter = false;
		base.Hide();
	}

	private IEnumerator MoveBottomButtons(Vector3 pos)
	{
		// A call made while a move is running ends at once instead of waiting its turn.
		if (movingButtons)
		{
			yield break;
		}
		movingButtons = true;
		
		// Only the Settings object is moved.
		AVUtility.TweenPositionEaseInOut(SettingsObject, TWEEN_POSITION_TIME, pos);
		
		// The flag is released only after the tween time, so a new move can start once this one
		// has had time to finish.
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		movingButtons = false;
	}

    private IEnumerator AnimatedShow()
    {
        // Starts every object from its parked position so that the slide-in always covers the full
        // offset.
        ResetTransformsForAnimation();

        // Fades Tap to Play in to full alpha; AnimatedHide fades it back to 0.
        TweenAlpha.Begin(TapToPlayObject, TWEEN_POSITION_TIME, 1f);
        AVUtility.TweenPositionEaseInOut(SettingsObject, TWEEN_POSITION_TIME, origSettingsPos);
        AVUtility.TweenPositionEaseInOut(TapToPlayObject, TWEEN_POSITION_TIME, origTapToPlayPos);
        AVUtility.TweenPositionEaseInOut(PaintSplatObject, TWEEN_POSITION_TIME, origPaintSplatPos);
        AVUtility.TweenPositionEaseInOut(FreeButtonObject, TWEEN_POSITION_TIME, origFreeButtonPos);
        AVUtility.TweenPositionEaseInOut(RobotButtonObject, TWEEN_POSITION_TIME, origRobotButtonPos);
        AVUtility.TweenPositionEaseInOut(MysteryCards.gameObject, TWEEN_POSITION_TIME, origMysteryCardButtonPos);
        AVUtility.TweenPositionEaseInOut(WhatsNewButton.gameObject, TWEEN_POSITION_TIME, origWhatsNewButtonPos);
        AVUtility.TweenPositionEaseInOut(ResourcePackButton.gameObject, TWEEN_POSITION_TIME, origResourcePackButtonPos);
        AVUtility.TweenPositionEaseInOut(DailyObject, TWEEN_POSITION_TIME, origDailyPos);
        AVUtility.TweenPositionEaseInOut(FriendsObject, TWEEN_POSITION_TIME, origFriendsPos);
        AVUtility.TweenPositionEaseInOut(CharactersObject, TWEEN_POSITION_TIME, origCharactersPos);
        AVUtility.TweenPositionEaseInOut(ShopObject, TWEEN_POSITION_TIME, origShopPos);

        // Every tween is started in this first step, so the coroutine ends at once without waiting
        // for the tweens.
        yield break;
    }

    private IEnumerator AnimatedHide(System.Action finishAction)
    {
        // Set before any tween starts, so clicks that arrive during the slide-out are ignored.
        m_Animating = true;

        TweenAlpha.Begin(TapToPlayObject, TWEEN_POSITION_TIME, 0f);
        // Each object moves to the same parked position that ResetTransformsForAnimation uses, so
        // a later AnimatedShow starts from where this leaves them.
        AVUtility.TweenPositionEaseInOut(SettingsObject, TWEEN_POSITION_TIME, origSettingsPos + UpOffset);
        AVUtility.TweenPositionEaseInOut(TapToPlayObject, TWEEN_POSITION_TIME, origTapToPlayPos + DownOffset);
        AVUtility.TweenPositionEaseInOut(PaintSplatObject, TWEEN_POSITION_TIME, origPaintSplatPos + DownOffset);
        AVUtility.TweenPositionEaseInOut(FreeButtonObject, TWEEN_POSITION_TIME, origFreeButtonPos + RightOffset);
        AVUtility.TweenPositionEaseInOut(RobotButtonObject, TWEEN_POSITION_TIME, origRobotButtonPos + RightOffset);
        AVUtility.TweenPositionEaseInOut(MysteryCards.gameObject, TWEEN_POSITION_TIME, origMysteryCardButtonPos + RightOffset);
        AVUtility.TweenPositionEaseInOut(WhatsNewButton.gameObject, TWEEN_POSITION_TIME, origWhatsNewButtonPos + RightOffset);
        AVUtility.TweenPositionEaseInOut(ResourcePackButton.gameObject, TWEEN_POSITION_TIME, origResourcePackButtonPos + UpOffset);
        AVUtility.TweenPositionEaseInOut(DailyObject, TWEEN_POSITION_TIME, origDailyPos + DownOffset);
        AVUtility.TweenPositionEaseInOut(FriendsObject, TWEEN_POSITION_TIME, origFriendsPos + DownOffset);
        AVUtility.TweenPositionEaseInOut(CharactersObject, TWEEN_POSITION_TIME, origCharactersPos + DownOffset);
        AVUtility.TweenPositionEaseInOut(ShopObject, TWEEN_POSITION_TIME, origShopPos + DownOffset);

        // The finish action runs only after the tween time, so the next menu appears once the
        // slide-out has ended.
        yield return new WaitForSeconds(TWEEN_POSITION_TIME);
        finishAction();

        // Cleared only after finishAction has run, so the next menu has already been opened before
        // the guarded handlers accept input again.
        m_Animating = false;
        yield break;
    }

    private void ResetTransformsForAnimation()
    {
        // The offset for each object must match the one used in AnimatedHide; otherwise objects
        // would jump at the start of AnimatedShow.
        SettingsObject.transform.localPosition = origSettingsPos + UpOffset;
        PaintSplatObject.transform.localPosition = origPaintSplatPos + DownOffset;
        FreeButtonObject.transform.localPosition = origFreeButtonPos + RightOffset;
        RobotButtonObject.transform.localPosition = origRobotButtonPos + RightOffset;
        MysteryCards.gameObject.transform.localPosition = origMysteryCardButtonPos + RightOffset;
        WhatsNewButton.gameObject.transform.localPosition = origWhatsNewButtonPos + RightOffset;
        ResourcePackButton.gameObject.transform.localPosition = origResourcePackButtonPos + UpOffset;
        TapToPlayObject.transform.localPosition = origTapToPlayPos + DownOffset;
        DailyObject.transform.localPosition = origDailyPos + DownOffset;
        FriendsObject.transform.localPosition = origFriendsPos + DownOffset;
        CharactersObject.transform.localPosition = origCharactersPos + DownOffset;
        ShopObject.transform.localPosition = origShopPos + DownOffset;
    }

	// ---------- IMENU IMPLEMENTATION ---------- //

	/// <summary>
	/// Processes the Android back button press
	/// </summary>
	public override void OnBackButtonPressed()
	{
		// Ignored while any dialog is open, so repeated presses do not stack confirmation boxes.
		if (!AVMsgBox.IsShowingDialog())
		{
			// Progress is saved before the question is asked, so it is stored whichever answer is
			// chosen.
			PlayerData.SaveAll();
			AVMsgBox.Show("Are You Sure?", 
			              CharacterData.GetDataForID(PlayerData.CharacterSelected).Name + " still needs your help!" + Environment.NewLine + "Are you sure you want to quit?", 
			              AVMsgBoxType.YES_NO, 
			              delegate (AVMsgBoxResponse response) 
                            {
                                // A YES that arrives while a hide is already running is dropped.
                                if (response == AVMsgBoxResponse.YES && !m_Animating)
                                {
                                    // Reset so that the loading bar runs again the next time Show
                                    // is called.
                                    MenuMain.ShownMenuBefore = false;
                                    StartCoroutine(AnimatedHide(delegate()
                                    {
                                        // The menu is popped only after the slide-out has
                                        // finished.
                                        NMenuManager.Manager.PopMenu();
                                    }));
                                }
                            }
                          );
		}
	}
}
