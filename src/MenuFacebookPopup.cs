/*
 * Shows a popup whose Holder grows from zero to full scale when shown and shrinks back to zero
 * before it closes. Show zeroes the scale, then a coroutine runs a 0.3-second ease-out scale tween
 * while isAnimating is set. The close button and the device back button both go through
 * BackButtonOnClick. After the shrink, it pops this menu and shows either the high-score menu or
 * the death menu, depending on GameData.HitHighscore. The connect button only logs an analytics
 * event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NorleLor;

public class MenuFacebookPopup : IMenu
{
	public tk2dUIItem CloseButton;
	public tk2dUIItem ConnectButton;
	
	public GameObject Holder;
	Vector3 startScale = new Vector3(1,1,1);
	/// <summary>
	/// Set for the 0.3 s of either tween, so a close press during a tween is ignored and a second
	/// hide cannot start.
	/// </summary>
	bool isAnimating;
	
    void Start()
    {
        CloseButton.OnClick += BackButtonOnClick;
		ConnectButton.OnClick += ConnectButtonOnClick;
    }
	
	public override void Show ()
	{
		base.Show();
		// Zeroing the scale before the coroutine starts keeps the popup from showing at full size
		// for a frame.
		ResetForAnimation();
		StartCoroutine(AnimatedShow());
	}
	
	IEnumerator AnimatedShow()
	{
		isAnimating = true;
		ResetForAnimation();
		TweenScale scaleTween = TweenScale.Begin(Holder, 0.3f, startScale);
		scaleTween.method = UITweener.Method.EaseOut;
		yield return new WaitForSeconds(0.3f);
		isAnimating = false;
	}
	
	void ResetForAnimation()
	{
		Holder.transform.localScale = Vector3.zero;
	}
	
	public IEnumerator AnimatedHide(Action finishAction)
	{
		isAnimating = true;
		TweenScale scaleTween = TweenScale.Begin(Holder, 0.3f, Vector3.zero);
		scaleTween.method = UITweener.Method.EaseOut;
		yield return new WaitForSeconds(0.3f);
		isAnimating = false;
		finishAction();
	}
	
	void ConnectButtonOnClick ()
	{
		GoogleAnalytics.Instance.LogEvent("Facebook","Login","Facebook Popup",1);
	}
	
	void BackButtonOnClick ()
	{
		// Closing also requires IsPanelShowing, so a back press after the panel is gone does
		// nothing.
		if(!isAnimating&&IsPanelShowing())
		{
			StartCoroutine(AnimatedHide(delegate {
					NMenuManager.Manager.PopMenu();
				
				if(GameData.HitHighscore) {
					NMenuManager.Manager.DisplayMenuHighScore(false);
				}
				else {
					NMenuManager.Manager.OnDeathMenuShow(false);
				}
			}));
		}
	}
	
	public override void OnBackButtonPressed ()
	{
		BackButtonOnClick ();
	}
}
