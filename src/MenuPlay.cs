/*
 * Shows the run's HUD. Show fills the coin label from the run's coins and hides the countdown.
 * ActivatePowerup shows the helmet icon with its whole seconds left, rounded up.
 * StartResumeCountdown shows 3, 2 and 1 one second apart, then calls NMenuManager.ResumeGame. The
 * back key opens the pause menu only while the state is Playing.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The run's HUD: the coins, the active power-up and the countdown back into a paused run.
/// </summary>
public class MenuPlay : IMenu
{
	private const int RESUME_COUNTDOWN_SECONDS = 3;

	public tk2dTextMesh CoinLabel;
	public tk2dTextMesh CountdownLabel;
	public GameObject HelmetIcon;
	public tk2dTextMesh HelmetTime;

	public override void Show()
	{
		base.Show();
		CoinLabel.text = GameData.CoinsCollectedOnRun.ToString();
		CountdownLabel.gameObject.SetActive(false);
	}

	public void ActivatePowerup(PowerUpType type, float time)
	{
		if (type == PowerUpType.Helmet)
		{
			HelmetIcon.SetActive(true);
			// Rounding up shows a partial second as a whole one: 2.1 seconds reads "3".
			HelmetTime.text = Mathf.CeilToInt(time).ToString();
		}
	}

	public void DeactivatePowerup(PowerUpType type)
	{
		if (type == PowerUpType.Helmet)
		{
			HelmetIcon.SetActive(false);
		}
	}

	public void StartResumeCountdown()
	{
		// The coroutine is tied to this menu's object; deactivating it, as Hide does, stops the
		// countdown before ResumeGame.
		StartCoroutine(ResumeCountdown());
	}

	private IEnumerator ResumeCountdown()
	{
		CountdownLabel.gameObject.SetActive(true);
		for (int i = RESUME_COUNTDOWN_SECONDS; i > 0; i--)
		{
			CountdownLabel.text = i.ToString();
			yield return new WaitForSeconds(1f);
		}
		CountdownLabel.gameObject.SetActive(false);
		NMenuManager.Manager.ResumeGame();
	}

	// The back key during a run pauses it
	public override void OnBackButtonPressed()
	{
		if (GameData.GameState == GameState.Playing)
		{
			NMenuManager.Manager.ShowMenu(NMenuManager.Manager.m_MenuPause, true);
		}
	}
}
