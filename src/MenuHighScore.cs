/*
 * Shows a high-score screen with the best score and a model of the character and bike used on the
 * last run. Show destroys any previous models and clears the manager's characters. It loads each
 * asset if needed, instantiates it, and parents the bike under the character. The character starts
 * small and offset, and ScaleForward grows it toward its holder. A sting plays, then FadeInMusic
 * waits 2 s and ramps music volume up. Both coroutines stop early if the object is destroyed or
 * the menu is disabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NorleLor;

public class MenuHighScore : IMenu
{
	public tk2dUIItem TapToContinue;
	public tk2dTextMesh HighScore;
	
	Vector3 InitialPlayerPos;
	GameObject m_PlayerObject;
	GameObject m_PlayerBikeObject;
	
	public BMXCharaceBikeManager CharacterBikeManager;
	public GameObject CharacterHolder;
	
    void Start()
    {
        TapToContinue.OnClick += TapToContinueOnClick;
    }

    void TapToContinueOnClick()
    {
		NMenuManager.Manager.OnDeathMenuShow(false);
    }
	
	public override void OnBackButtonPressed ()
	{
		TapToContinueOnClick ();
	}
	
	public override void Show ()
	{
		base.Show();
		
		// Destroying earlier instances keeps repeated shows from stacking models in the holder.
		if(m_PlayerObject!=null)
		{
			GameObject.Destroy(m_PlayerObject);	
		}
		
		if(m_PlayerBikeObject!=null)
		{
			GameObject.Destroy(m_PlayerBikeObject);	
		}
		
		CharacterBikeManager.ClearCharacters();
		
		// Assets not yet loaded are loaded first, so ObjectData is available to Instantiate on
		// both branches.
		if(CharacterBikeManager.GetCharacter(GameData.CharacterUsedOnRun, GameData.CharacterCostumeUsedOnRun).IsLoaded())
		{
			m_PlayerObject = (GameObject)GameObject.Instantiate(CharacterBikeManager.GetCharacter(GameData.CharacterUsedOnRun, GameData.CharacterCostumeUsedOnRun).ObjectData);			
		}
		else
		{
			CharacterBikeManager.GetCharacter(GameData.CharacterUsedOnRun, GameData.CharacterCostumeUsedOnRun).Load();
			m_PlayerObject = (GameObject)GameObject.Instantiate(CharacterBikeManager.GetCharacter(GameData.CharacterUsedOnRun, GameData.CharacterCostumeUsedOnRun).ObjectData);
		}
		
		if(CharacterBikeManager.GetBike(GameData.BikeUsedOnRun, GameData.BikeCostumeUsedOnRun).IsLoaded())
		{
			m_PlayerBikeObject = (GameObject)GameObject.Instantiate(CharacterBikeManager.GetBike(GameData.BikeUsedOnRun, GameData.BikeCostumeUsedOnRun).ObjectData);	
		}
		else
		{
			CharacterBikeManager.GetBike(GameData.BikeUsedOnRun, GameData.BikeCostumeUsedOnRun).Load();
			m_PlayerBikeObject = (GameObject)GameObject.Instantiate(CharacterBikeManager.GetBike(GameData.BikeUsedOnRun, GameData.BikeCostumeUsedOnRun).ObjectData);
		}
		
		m_PlayerObject.transform.parent = CharacterHolder.transform;
		// The bike is parented to the character, so it follows the character's scale, rotation and
		// position.
		m_PlayerBikeObject.transform.parent = m_PlayerObject.transform;
		
		m_PlayerObject.transform.localPosition = Vector3.zero;
		m_PlayerBikeObject.transform.localPosition = Vector3.zero;
		
		m_PlayerObject.transform.localRotation = Quaternion.Euler(new Vector3(0,31.3f,0));
		
		// Layer 9 is applied to the whole hierarchy, bike included, because the bike is now a
		// child.
		MoveToLayer(m_PlayerObject.transform, 9);
		
		HighScore.text = GameData.BestScore + string.Empty;
		
		// The character starts at scale 0.1 and one unit left of the holder origin. ScaleForward
		// lerps both back toward zero offset and full size.
		m_PlayerObject.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		InitialPlayerPos = m_PlayerObject.transform.localPosition;
		m_PlayerObject.transform.localPosition = m_PlayerObject.transform.localPosition + Vector3.left;
		
		StartCoroutine(ScaleForward());
		
		GameAudioController.PlayHighScoreSting();
		StartCoroutine(FadeInMusic());
	}
	
	IEnumerator FadeInMusic()
	{
		float timeToWait = 2f;
		float t = 0f;
		// Time counts only while the game is not paused, so pausing stretches the 2 s wait.
		while(t<timeToWait)
		{
			if(GameData.GameState!=GameState.Pause)
			{
				t+=Time.deltaTime;
			}
			
			if(!isActiveAndEnabled)
			{
				yield break;	
			}
			yield return new WaitForEndOfFrame();
		}
		
		float vol = 0;
		
		if(isActiveAndEnabled)
		{
			if(!AudioManager.MusicMuted)
			{
				GameAudioController.ResumeMusic();
				// Music restarts at volume 0 so the ramp below fades it in instead of cutting it
				// in.
				GameAudioController.SetVolume(0);
			}
			else
			{
				// When music is muted, vol starts at 1 so the ramp loop is skipped.
				vol=1;
			}
			
			while(vol<1f)
			{
				if(GameData.GameState!=GameState.Pause)
				{
					// Adding deltaTime/2 each frame takes about 2 s of unpaused time to go from 0
					// to 1; at 60 fps each frame adds about 0.0083.
					vol+=Time.deltaTime/2f;
				}
				
				if(!isActiveAndEnabled)
				{
					// If the menu is disabled mid-fade, volume is set back to full before the
					// coroutine stops.
					GameAudioController.SetVolume(1f);
					yield break;
				}
				
				GameAudioController.SetVolume(vol);
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	IEnumerator ScaleForward()
	{
		// Each frame closes a deltaTime fraction of the gap to the 1.1 target. The gap shrinks
		// roughly by e to the minus elapsed seconds, so from 0.1 the x scale crosses 1 after about
		// 2.3 s.
		while(m_PlayerObject!=null && m_PlayerObject.transform.localScale.x < 1)
		{
			m_PlayerObject.transform.localPosition = Vector3.Lerp(m_PlayerObject.transform.localPosition, Vector3.zero, Time.deltaTime*1.2f);
			m_PlayerObject.transform.localScale = Vector3.Lerp(m_PlayerObject.transform.localScale, Vector3.one * 1.1f,Time.deltaTime);
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// This recurses depth-first through every descendant, giving the root and all children the
	/// same layer.
	/// </summary>
	void MoveToLayer(Transform root, int layer)
	{
		root.gameObject.layer = layer;
		foreach(Transform child in root)
		{
			MoveToLayer(child, layer);
		}
	}
}
