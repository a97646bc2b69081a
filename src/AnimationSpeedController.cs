/*
 * Polls the global game state each frame and passes changes to every registered AnimationSpeed.
 * The branches are exclusive and checked in order: entering pause, leaving pause, a changed time
 * multiplier, then the tutorial speed update, which runs every frame until the tutorial is
 * completed.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationSpeedController : MonoBehaviour
{
	public static List<AnimationSpeed> AnimationPauseList = new List<AnimationSpeed>();
	
	bool paused = false;
	
	float currentSpeed = 1.0f;
	
	void Update ()
	{
		if (GameData.GameState == GameState.Pause)
		{
			if (!paused)
			{
				// The paused flag makes pause and resume fire once per transition rather than
				// every frame.
				paused = true;
				for(int i = 0; i < AnimationPauseList.Count; i++)
					AnimationPauseList[i].PauseAnimations();	
			}
		}
		else if (paused)
		{
			paused = false;
			for(int i = 0; i < AnimationPauseList.Count; i++)
				AnimationPauseList[i].ResumeAnimations();	
		}
		else if (currentSpeed != GameData.UpdateTimeMultiplier)
		{
			currentSpeed = GameData.UpdateTimeMultiplier;
			for(int i = 0; i < AnimationPauseList.Count; i++)
				AnimationPauseList[i].SlowMoAnimations();
		}
		else if(!PlayerData.CompletedTutorial)
		{
			if(GameData.TutorialSpeed != 1)
			{
				for(int i = 0; i < AnimationPauseList.Count; i++)
					AnimationPauseList[i].UpdateTutorialSpeed();
			}else
			{
				for(int i = 0; i < AnimationPauseList.Count; i++)
					AnimationPauseList[i].UpdateNormalSpeed();
			}
		}
	}
}
