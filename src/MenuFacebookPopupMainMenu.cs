/*
 * Shows the same grow-and-shrink popup as the in-game version, with its own analytics label.
 * Closing only pops this menu and returns to whatever lies beneath it. Show zeroes the Holder
 * scale and tweens it to full size over 0.3 s. The close and back buttons run a 0.3 s shrink,
 * ignoring presses while isAnimating is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NorleLor;

public class MenuFacebookPopupMainMenu : IMenu
{
	public tk2dUIItem CloseButton;
	public tk2dUIItem ConnectButton;
	
	public GameObject Holder;
	Vector3 startScale = new Vector3(1,1,1);
	bool isAnimating;
	
    void Start()
    {
        CloseButton.OnClick += BackButtonOnClick;
		ConnectButton.OnClick += ConnectButtonOnClick;
    }
	
	public override void Show ()
	{
		base.Show();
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
		GoogleAnalytics.Instance.LogEvent("Facebook","Login","Facebook Popup From Main Menu",1);
	}
	
	void BackButtonOnClick ()
	{
		// A press is ignored while either tween runs or once the panel is no longer showing.
		if(!isAnimating&&IsPanelShowing())
		{
			StartCoroutine(AnimatedHide(delegate {
					// PopMenu runs only after the shrink has finished, so the popup never vanishes
					// mid-tween.
					NMenuManager.Manager.PopMenu();
			}));
		}
	}
	
	public override void OnBackButtonPressed ()
	{
		BackButtonOnClick ();
	}
}
