/*
 * Plays a click sound for the attached tk2d UI item, chosen by ButtonType, and NONE never
 * subscribes. The handler is added in OnEnable and removed in OnDisable, so it is attached only
 * while the component is enabled.
 */
using UnityEngine;

public class ButtonSoundController : tk2dUIBaseItemControl
{
	public enum BUTTON_TYPE
	{
		STANDARD_BUTTON,
		BACK_BUTTON,
		NONE
	}
	
	public BUTTON_TYPE ButtonType;

	private void OnEnable()
	{
		if (uiItem && ButtonType != BUTTON_TYPE.NONE)
			uiItem.OnClick += PlayClickSound;
	}
	
	private void OnDisable()
	{
		if (uiItem && ButtonType != BUTTON_TYPE.NONE)
			uiItem.OnClick -= PlayClickSound;
	}
	
	private void PlayClickSound()
	{
		switch(ButtonType)
		{
			case (BUTTON_TYPE.STANDARD_BUTTON):
				GameAudioController.PlayStandardUIClick();
				break;
			case (BUTTON_TYPE.BACK_BUTTON):
				GameAudioController.PlayBackUIClick();
				break;
		}
	}
}
