using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuResurrection : IMenu
{
	/// <summary>
	/// Seconds the revive countdown runs before the menu closes and sends the player to the death
	/// menu.
	/// </summary>
	private const float TIME_ALLOWED = 3.0f;
	private bool canPlayAudio;
	
	private float timeInCountdown;
	public tk2dTextMesh GemsCostTextFront;
	public tk2dTextMesh GemsCostTextBack;
	
	public Material CountdownTimerSpriteMat;
	
	public GameObject CountdownHand;
	
	// Animation
	public GameObject ScaleParent;
	bool m_Animating;
	
	public GameObject BackgroundLarge;
	public GameObject BackgroundSmall;
	
	public GameObject Countdown;
	
	// Setting of current gems, to spend and cost for this resurrection
	public tk2dTextMesh CurrentGems;
	/// <summary>
	/// Reset to 1 on every Show, then doubled once per revive bought this run: with two bought, the
	/// cost is 1 * 2 * 2 = 4 gems.
	/// </summary>
	public static int resurrectionCost = 1;
	
	// references
	public tk2dUIItem ButtonSaveMe;
	public tk2dUIItem ButtonTutorial;
	public tk2dUIItem ButtonVideo;
	public tk2dUIItem TapToSkip;
	
	bool m_Showing;
	
	// Pausing of menu
	bool m_Paused;
	
	GamePlayer m_GamePlayer;
	
	private float originalCountdownScaleX;
	
	public GameObject GemButton;
	public GameObject TutorialButton;
	public GameObject VideoButton;
	
	public GameObject CurrentGemsObject;
	
	// Use this for initialization
	void Start ()
	{
		ButtonSaveMe.OnClick += ButtonSaveMeOnClick;
		TapToSkip.OnClick += TapToSkipOnClick;
		ButtonVideo.OnClick += ButtonVideoOnClick;
		ButtonTutorial.OnClick += ButtonTutorialOnClick;
		
		m_GamePlayer = FindObjectOfType(typeof(GamePlayer)) as GamePlayer;
		AVUnityAdsManager.Instance.OnVideoWatched += VideoWatched;
	}
	
	void ButtonSaveMeOnClick()
	{
		// Nothing happens if the player cannot afford the current cost, so only an affordable
		// click starts the purchase wait.
		if (MenuResurrection.resurrectionCost <= GameData.GemsToSpend)
			StartCoroutine(WaitOnGemsPurchased());
	}
	
	void ButtonVideoOnClick ()
	{
		if (AVUnityAdsManager.Instance.VideoAvailable("mainMenuGem"))
		{
			// Counted before the video plays, so the next Show doubles the gem cost as it would
			// after a paid revive.
			GameData.BoughtResurrectionsThisRun ++;
			StartCoroutine(FreeRevive());
            AVUnityAdsManager.Instance.ShowVideo("mainMenuGem");
		}
	}
	
	void ButtonTutorialOnClick()
	{
		StartCoroutine(FreeRevive());
	}
	
	void TapToSkipOnClick()
	{
		// Pushes the countdown past its limit, so the loop ends on its next check and the menu
		// closes as if time ran out.
		timeInCountdown += TIME_ALLOWED;
	}
	
	IEnumerator WaitOnGemsPurchased()
	{
		// Refreshed from the saved gem count before comparing, so gems bought while the menu is
		// open are taken into account.
		GameData.GemsToSpend = PlayerData.Gems;
		while (MenuResurrection.resurrectionCost > GameData.GemsToSpend)
		{
			// no longer showing (shouldn't be possible, ugly anyway)
			if (!m_Showing)
				yield break;
			
			yield return new WaitForEndOfFrame();
		}
		
		// Short pause so a dialog raised by the purchase has time to open before the wait below
		// checks for it.
		yield return new WaitForSeconds(0.1f);
		
		while (AVMsgBox.IsShowingDialog())
		{
			yield return new WaitForEndOfFrame();
		}
		
		// no longer showing (again shouldn't be)
		if (m_Showing)
		{
			// Cost is taken before the count of bought revives goes up, so this revive is charged
			// at the cost shown on screen.
			PlayerData.Gems -= MenuResurrection.resurrectionCost;
			GameData.GemsToSpend = PlayerData.Gems;
			m_Showing = false;
			
			// Register gem spend
			GameData.BoughtResurrectionsThisRun ++;
			
			// Clear GetMore Gems flag
			NMenuManager.Manager.m_MenuNotEnoughGems.GotEnoughGems = true;
			
			m_GamePlayer.OnMenuResurrect();
			NMenuManager.Manager.PopMenu();
			
			canPlayAudio = false;
			GameAudioController.StopGameOverTimer();
		}
	}
	
	IEnumerator FreeRevive()
	{
		while (AVMsgBox.IsShowingDialog())
		{
			yield return new WaitForEndOfFrame();
		}
		
		// no longer showing (again shouldn't be)
		if (m_Showing)
		{
			// Marks the free revive as used, so every later Show offers only the paid gem button.
			PlayerData.Revived = true;
			m_Showing = false;
			
			m_GamePlayer.OnMenuResurrect();
			NMenuManager.Manager.PopMenu();
			
			canPlayAudio = false;
			GameAudioController.StopGameOverTimer();
		}
	}
	
	public override void Hide()
	{
		base.Hide();
		canPlayAudio = false;
		GameAudioController.StopGameOverTimer();
	}
	
	/// <summary>
	/// When the menu is shown, reset stats, handle buying
	/// via gems or tutorial, run the countdown timer
	/// </summary>
	public override void Show()
	{
		base.Show();
		
		canPlayAudio = true;
		
		// If revived once, then give just the gem button
		if (PlayerData.Revived)
		{
			GemButton.SetActive(true);
			TutorialButton.SetActive(false);
			CurrentGemsObject.SetActive(true);
			VideoButton.SetActive(false);
			BackgroundLarge.SetActive(false);
			BackgroundSmall.SetActive(true);
			Countdown.SetActive(true);
		}
		else
		{
			BackgroundLarge.SetActive(false);
			BackgroundSmall.SetActive(true);
			
			GemButton.SetActive(false);
			VideoButton.SetActive(false);
			TutorialButton.SetActive(true);
			CurrentGemsObject.SetActive(true);
			Countdown.SetActive(true);
		}
		
		if (canPlayAudio)
		{
			GameAudioController.PlayGameOverTimer();
		}
		
		// Restarting from 1 each time keeps the cost from compounding across repeated Show calls.
		MenuResurrection.resurrectionCost = 1;
		
		// Multiplies cost by power of 2 for each resurrection
		for (int a = 0; a < GameData.BoughtResurrectionsThisRun; a ++)
			MenuResurrection.resurrectionCost *= 2;
		
		GemsCostTextFront.text = MenuResurrection.resurrectionCost.ToString("N0");
		GemsCostTextBack.text = MenuResurrection.resurrectionCost.ToString("N0");
		
		// Reset stats
		m_Paused = false;
		m_Showing = true;
		
		// Set Player Gems
		CurrentGems.text = GameData.GemsToSpend.ToString();
		
		// Begin animating menu in
		StartCoroutine(AnimatedShow());
	}
	
	/// <summary>
	/// Handles the animation of the menu over time
	/// </summary>
	IEnumerator AnimatedShow()
	{
		// Begin animation
		m_Animating = true;
		
		// Scale it back to start
		ScaleParent.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		
		// Begin tween from up to this scale
		TweenScale scaleTween = TweenScale.Begin(ScaleParent, 0.3f, Vector3.one);
		scaleTween.method = UITweener.Method.EaseInOut;
		
		// Wait to show, then init controls
		yield return new WaitForSeconds(0.3f);
		
		// If revived, show normal countdown menu
		if (PlayerData.Revived)
			StartCoroutine(CountdownMenu());
		
		// If firsttime, show tutorial countdown
		else
			StartCoroutine(JustCountdownClock());
		
		
		
		// End animation
		m_Animating = false;
	}
	
	/// <summary>
	/// Countdown timer for tutorial purchase only (never had a death yet)
	/// </summary>
	IEnumerator JustCountdownClock()
	{
		timeInCountdown = 0;
		while (timeInCountdown < TIME_ALLOWED)
		{
			if (!m_Paused && !NMenuManager.Manager.m_MenuNotEnoughGems.IsPanelShowing())
			{
				timeInCountdown += Time.deltaTime;
				
				// fill up to 1.01f = solid fill, 0 = clear fill
				float fill = 1.01f - timeInCountdown / TIME_ALLOWED;
				
				// set the fill
				CountdownTimerSpriteMat.SetFloat("_Cutoff", fill);
				
				// rotate hand
				CountdownHand.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, (fill * 360.0f) - 90.0f));	
				
				// stop hand from overlaying gem ui
				ScaleParent.SetActive(true);
			}
			
			yield return new WaitForEndOfFrame();
		}	
		
		// Time ran out, close menu
		if (m_Showing)
		{
			BackButtonOnClick();
		}
	}
	
	/// <summary>
	/// Countdown timer for normal purchases
	/// </summary>
	IEnumerator CountdownMenu()
	{
		timeInCountdown = 0;
	
		bool stoppedSound = false;
		// Counter will count up to the allowed time, then return to game
		while (timeInCountdown < TIME_ALLOWED)
		{
			// Time does not advance while paused or while a gem panel or dialog is open, so buying
			// gems does not use up the countdown.
			if (!m_Paused && !NMenuManager.Manager.m_MenuNotEnoughGems.IsPanelShowing() && !AVMsgBox.IsShowingDialog())
			{
				// The timer sound restarts only if it was stopped here and the menu is still up
				// and allowed to play audio.
				if (stoppedSound && IsPanelShowing() && canPlayAudio)
				{
					// Resume timer sound
					GameAudioController.PlayGameOverTimer();
					stoppedSound = false;
				}
				
				// Count up countdown timer
				timeInCountdown += Time.deltaTime;
				
				// fill up to 1.01f = solid fill, 0 = clear fill
				float fill = 1.01f - timeInCountdown / TIME_ALLOWED;
				
				// set the fill
				CountdownTimerSpriteMat.SetFloat("_Cutoff", fill);
				
				// rotate hand
				CountdownHand.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, (fill * 360.0f) - 90.0f));	
				
				// stop hand from overlaying gem ui
				ScaleParent.SetActive(true);
			}
			
			// Running out of gems, stop the timer
			else if ((NMenuManager.Manager.m_MenuNotEnoughGems.IsPanelShowing() || AVMsgBox.IsShowingDialog()))
			{
				GameAudioController.StopGameOverTimer();
				stoppedSound = true;
				
				// hide hand to give player gems
				ScaleParent.SetActive(false);
			}
				
			yield return new WaitForEndOfFrame();
		}
		
		// Time ran out, close menu, return to game (unpause)
		if (m_Showing)
		{
			BackButtonOnClick();
		}
	}
	
	/// <summary>
	/// Hides the menu and runs the finish action
	/// </summary>
	IEnumerator AnimatedHide(System.Action finishAction)
	{
		canPlayAudio = false;
		GameAudioController.StopGameOverTimer();
		// Begin animation
		m_Animating = true;
		finishAction();
		// End animation
		m_Animating = false;
		yield break;
	}
	
	/// <summary>
	/// Back button callback, to close the window
	/// </summary>
	void BackButtonOnClick()
	{
		if (!m_Animating)
		{
			// Stops the countdown and any pending purchase wait before hiding, so neither can
			// revive the player afterwards.
			StopAllCoroutines();
			m_Showing = false;
			GameAudioController.PlayMenuBack();
			StartCoroutine(AnimatedHide(HideFinish));
		}
	}
	
	/// <summary>
	/// Called when the menu manager wishes to hide this menu (usually paired with animation)
	/// </summary>
	public override void OnBackButtonPressed()
	{
		BackButtonOnClick();
	}
	
	void VideoWatched (string zone)
	{
		// The zone is checked by prefix only.
		if (zone.StartsWith("ressurection"))
		{
			GameData.WatchingVid = true;
		}
	}
	

	
	IEnumerator ResumeGame()
	{
		yield return new WaitForEndOfFrame();
		NMenuManager.Manager.ResumeGame();
	}
	
	void HideFinish()
	{
		NMenuManager.Manager.PopMenu();
		m_GamePlayer.SendToDeathMenu();
	}
}
