/*
 * Records each AnimationState of a legacy Animation at Start and registers in a static list that
 * AnimationSpeedController walks to pause, resume or rescale them. Each entry keeps a paused flag
 * and prevSpeed, the speed restored on resume, and OnDestroy unregisters so the controller stops
 * calling a destroyed component.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationSpeed : MonoBehaviour
{
	public Animation m_Animation;
	
	public List<InternalAnimationStates> animationStates = new List<InternalAnimationStates>();
	
	public Animation Animation
	{
		get
		{
			if (m_Animation == null)
				m_Animation = animation;
			return m_Animation;
		}
	}
	
	public void Start()
	{
		foreach(AnimationState state in Animation)
		{
			InternalAnimationStates newState = new InternalAnimationStates();
			
			newState.state = state;
			
			animationStates.Add(newState);
		}
		
		AnimationSpeedController.AnimationPauseList.Add(this);
	}
	
	public void OnDestroy()
	{
		AnimationSpeedController.AnimationPauseList.Remove(this);
	}
	
	public void SlowMoAnimations()
	{
		for (int i = 0; i < animationStates.Count; i++)
		{
			animationStates[i].prevSpeed = GameData.UpdateTimeMultiplier;
			// States that are paused or stopped at zero keep their speed and only prevSpeed is
			// updated, so a later resume applies the new multiplier.
			if (!animationStates[i].animationPaused && animationStates[i].state.speed != 0.0f)
				animationStates[i].state.speed = animationStates[i].prevSpeed;
		}
	}
	
	public void PauseAnimations()
	{
		for (int i = 0; i < animationStates.Count; i++)
		{
			if (!animationStates[i].animationPaused)
			{
				animationStates[i].animationPaused = true;
				// While TutorialSpeed is not 1 the live speed is already scaled, so prevSpeed is
				// kept and resume does not restore the scaled value.
				if(GameData.TutorialSpeed == 1f)
				{
					animationStates[i].prevSpeed = animationStates[i].state.speed;
				}
				animationStates[i].state.speed = 0.0f;
			}
		}
	}
	
	public void ResumeAnimations()
	{
		for (int i = 0; i < animationStates.Count; i++)
		{
			if (animationStates[i].animationPaused)
			{
				animationStates[i].animationPaused = false;
				animationStates[i].state.speed = animationStates[i].prevSpeed;
			}
		}
	}
	
	public void UpdateTutorialSpeed()
	{
		for (int i = 0; i < animationStates.Count; i++)
		{
			// Example: prevSpeed 1 and TutorialSpeed 0.5 give a speed of 0.5, and since prevSpeed
			// is unchanged, repeated calls do not compound.
			animationStates[i].state.speed = animationStates[i].prevSpeed * GameData.TutorialSpeed;
		}
	}
	public void UpdateNormalSpeed()
	{
		for (int i = 0; i < animationStates.Count; i++)
		{
			// A prevSpeed of zero means none was recorded, so the current speed is captured rather
			// than forcing the state to stop.
			if(animationStates[i].prevSpeed != 0)
				animationStates[i].state.speed = animationStates[i].prevSpeed;
			else
				animationStates[i].prevSpeed = animationStates[i].state.speed;
		}
	}

	public class InternalAnimationStates
	{
		public bool animationPaused;
		public float animationSpeed;
		public AnimationState state;
		public float prevSpeed;
	}

}
