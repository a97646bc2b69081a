/*
 * Shows a one-time free-gems panel that scales from a quarter to full size over 0.75 s. Pressing
 * its button grants 5 gems only if the PlayerPrefs key AwardedSaveMe is still 0. It then sets that
 * key, saves PlayerData, plays the back sound and pops the panel. Presses during the grow tween
 * are ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NorleLor;

public class MenuFreeGemsInfoPanel : IMenu
{
	private bool m_Animating;
	public GameObject ScaleParent;
	public ButtonEventHandler ButtonGetFreeGems;

	// Use this for initialization
	void Start ()
	{
		ButtonGetFreeGems.onTouchUpInside += ButtonGetFreeGemsOnClick;
	}

	private void ButtonGetFreeGemsOnClick(object sender, EventArgs e)
	{
		// Once AwardedSaveMe is non-zero, the press does nothing and the panel stays open.
		if(!m_Animating && PlayerPrefs.GetInt("AwardedSaveMe", 0) == 0 )
		{
			PlayerPrefs.SetInt("AwardedSaveMe",1);
			
			PlayerData.Gems += 5;
			// The spendable gem total is copied from the stored gems, so both agree before
			// SaveAll.
			GameData.GemsToSpend =  PlayerData.Gems;
			PlayerData.SaveAll();
			
			GameAudioController.PlayMenuBack();
			
			StartCoroutine(AnimatedHide(delegate {
					NMenuManager.Manager.PopMenu();
			}));
		}
	}
	
	public override void Show ()
	{
		base.Show();
		StartCoroutine(AnimatedShow());
	}
	
	IEnumerator AnimatedShow()
	{
		m_Animating = true;
		
		ScaleParent.transform.localScale = new Vector3(0.25f,0.25f,0.25f);
		
		TweenScale scaleTween = TweenScale.Begin(ScaleParent, 0.75f, Vector3.one);
		scaleTween.method = UITweener.Method.EaseOut;
		
		yield return new WaitForSeconds(0.75f);
		m_Animating = false;
		yield break;
	}
	
	IEnumerator AnimatedHide(Action finishAction)
	{
		m_Animating = true;
		finishAction();
		m_Animating = false;
		yield break;
	}
	
	private void BackButtonOnClick(object sender, EventArgs e)
	{
		// This routes to the claim handler, so it closes the panel only when the reward can still
		// be granted.
		ButtonGetFreeGemsOnClick(null,null);
	}
}
