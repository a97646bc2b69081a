/*
 * Runs a menu whose top and bottom anchor groups slide in from 100 units above and below, while
 * the background fades in over TWEEN_COLOR_TIME. Show starts the tweens and writes the coin and
 * gem labels from PlayerData. Back runs the reverse tweens, waits their full length, then pops the
 * menu. Hide snaps everything to the off-screen state, so each Show starts from the same place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NorleLor;

public class MenuGetJar : IMenu
{
	private const float TWEEN_COLOR_TIME = 0.4f;
	/// <summary>
	/// Set only during the hide tween, so repeated back presses cannot start a second hide or pop
	/// twice.
	/// </summary>
	private bool m_AnimatingMenu;
	public ButtonEventHandler BackButton;
	public ButtonEventHandler OfferAButton;
	public ButtonEventHandler OfferBButton;
	public ButtonEventHandler OfferCButton;
	public ButtonEventHandler OfferDButton;
	public ButtonEventHandler OfferEButton;
	public ButtonEventHandler OfferFButton;
	public ButtonEventHandler OfferGButton;
	public ButtonEventHandler OfferHButton;
	
	public UILabel CurrentCoinsLabel;
	public UILabel CurrentGemsLabel;
	
	public UITiledSprite BackgroundSprite;
	
	const float OfferSpacing = 150f;
	public GameObject TopAnchorOffsetObject;
	public GameObject BottomAnchorOffsetObject;

	
	public GameObject OfferAOffsetObject;
	public GameObject OfferBOffsetObject;
	public GameObject OfferCOffsetObject;
	public GameObject OfferDOffsetObject;

	// Use this for initialization
	void Start ()
	{
		BackButton.onTouchUpInside += BackButtonOnClick;
	}
	
	public override void Show ()
	{
		base.Show();
		StartCoroutine(AnimatedShow());
		UpdateCoins();
	}
	
	public void UpdateCoins()
	{
		CurrentCoinsLabel.text = PlayerData.Coins.ToString("N0");
		CurrentGemsLabel.text = PlayerData.Gems.ToString("N0");
	}
	
	IEnumerator AnimatedShow()
	{
		// The offsets are placed off-screen first, because TweenPosition moves from the current
		// position to Vector3.zero.
		TopAnchorOffsetObject.transform.localPosition = new Vector3(0,100,0);
		BottomAnchorOffsetObject.transform.localPosition = new Vector3(0,-100,0);
		
		// Alpha 0 makes the background start invisible before TweenColor brings it to white.
		BackgroundSprite.color = new Color(255,255,255,0);
		
		TweenPosition topTween = TweenPosition.Begin(TopAnchorOffsetObject, TWEEN_COLOR_TIME, Vector3.zero);
		topTween.method = UITweener.Method.EaseOut;
		TweenPosition bottomTween = TweenPosition.Begin(BottomAnchorOffsetObject, TWEEN_COLOR_TIME, Vector3.zero);
		bottomTween.method = UITweener.Method.EaseOut;
		TweenColor backgroundColorTween = TweenColor.Begin(BackgroundSprite.gameObject, TWEEN_COLOR_TIME, Color.white);
		backgroundColorTween.method = UITweener.Method.EaseOut;

		// The show tweens do not set m_AnimatingMenu, so back is accepted while they are still
		// running.
		yield break;
	}
	
	public override void Hide ()
	{
		// Hide resets positions and alpha without tweening, leaving the state AnimatedShow
		// expects.
		base.Hide();
		TopAnchorOffsetObject.transform.localPosition = new Vector3(0,100,0);
		BottomAnchorOffsetObject.transform.localPosition = new Vector3(0,-100,0);
		
		BackgroundSprite.color = new Color(255,255,255,0);
	}
	
	
	IEnumerator AnimatedHide()
	{
		m_AnimatingMenu = true;
		
		TweenPosition topTween = TweenPosition.Begin(TopAnchorOffsetObject, TWEEN_COLOR_TIME, new Vector3(0,100,0));
		topTween.method = UITweener.Method.EaseOut;
		TweenPosition bottomTween = TweenPosition.Begin(BottomAnchorOffsetObject, TWEEN_COLOR_TIME, new Vector3(0,-100,0));
		bottomTween.method = UITweener.Method.EaseOut;
		TweenColor backgroundColorTween = TweenColor.Begin(BackgroundSprite.gameObject, TWEEN_COLOR_TIME, new Color(255,255,255,0));
		backgroundColorTween.method = UITweener.Method.EaseOut;
		
		
		
		
		// Waiting the same 0.4 s as the tweens lets them finish before PopMenu removes the menu.
		yield return new WaitForSeconds(TWEEN_COLOR_TIME);
		
		NMenuManager.Manager.PopMenu();
		m_AnimatingMenu = false;
		
		yield break;
	}
	
	private void BackButtonOnClick(object sender, EventArgs e)
	{
		if(!m_AnimatingMenu)
		{
			StartCoroutine(AnimatedHide());
			// The back sound plays only when a hide actually starts.
			GameAudioController.PlayMenuBack();
		}
	}
	
	public override void OnBackButtonPressed ()
	{
		BackButtonOnClick(null,null);
	}
}
