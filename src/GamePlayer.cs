using UnityEngine;

public enum PlayerState
{
	Running,
	Flying,
	Dead
}

/// <summary>
/// The rider in play. Its state is static, so coins and menus read it without a reference.
/// </summary>
public class GamePlayer : MonoBehaviour
{
	public static PlayerState GamePlayerPlayerState = PlayerState.Running;

	/// <summary>
	/// Ends the rider's run. Only the state changes here; the caller leads the menus (MenuPause's
	/// quit calls EndGame itself).
	/// </summary>
	public void KillPlayer(bool quitToMenu, GameObject killedBy, bool offerResurrection)
	{
		GamePlayerPlayerState = PlayerState.Dead;
	}

	/// <summary>
	/// The resurrection menu revived the rider: back to running and the game resumes.
	/// </summary>
	public void OnMenuResurrect()
	{
		GamePlayerPlayerState = PlayerState.Running;
		NMenuManager.Manager.ResumeGame();
	}

	/// <summary>
	/// No resurrection was taken: the run ends and the post-run popup shows, which goes on to the
	/// high-score or the death menu.
	/// </summary>
	public void SendToDeathMenu()
	{
		GamePlayerPlayerState = PlayerState.Dead;
		NMenuManager.Manager.EndGame();
		NMenuManager.Manager.ShowMenu(NMenuManager.Manager.m_MenuFacebookPopup);
	}
}
