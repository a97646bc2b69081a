using UnityEngine;

/// <summary>
/// Base of every menu panel. The menu manager shows and hides panels through it.
/// </summary>
public class IMenu : MonoBehaviour
{
	// Time the menus' slide tweens take
	protected const float TWEEN_POSITION_TIME = 0.4f;

	public virtual void Show()
	{
		gameObject.SetActive(true);
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}

	public bool IsPanelShowing()
	{
		return gameObject.activeInHierarchy;
	}

	public virtual void OnBackButtonPressed()
	{
		NMenuManager.Manager.PopMenu();
	}

	// Menus that move the camera override this; by default the camera stays
	public virtual void StartCameraTransition()
	{
	}
}

/// <summary>
/// The panel shown when the player lacks gems.
/// </summary>
public class MenuNotEnoughGems : IMenu
{
	public bool GotEnoughGems;
}
