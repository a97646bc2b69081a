using System.Collections;
using System;
using UnityEngine;

public class MenuSantaPopup : IMenu
{
	/// <summary>
	/// Index into AVAppConstants.InAppPurchases for the holiday bundle; Start, Show and the
	/// purchase hook all use the same slot.
	/// </summary>
	private const int santaInAppPos = 10;
	public const int CoinReward = 100000;
	public const int GemReward = 70;
	public const int HelmetReward = 5;
	public const int RocketReward = 5;
	public const int HelicopterReward = 5;

	public tk2dUIItem CloseButton;
	public tk2dUIItem BuyButton;

	public GameObject Holder;

	bool isAnimating = false;

	private Vector3 startScale = new Vector3(1, 1, 1);
	
	public tk2dTextMesh PriceFront;
	public tk2dTextMesh PriceBack;

	public tk2dTextMesh BoxAmountFront;
	public tk2dTextMesh BoxAmountBack;
	
	public tk2dTextMesh TimeRemainFront;
	public tk2dTextMesh TimeRemainBack;

	private bool isShowing = false;

	// Use this for initialization
	void Start()
	{
		CloseButton.OnClick += BackButtonOnClick;
		BuyButton.OnClick += BuyButtonOnClick;
		// When the bundle is bought, the popup closes itself through PopupHide.
		AVAppConstants.InAppPurchases[santaInAppPos].OnBought += PopupHide;
	}
	
	public override void Show()
	{
		base.Show();

		ResetForAnimation();
		StartCoroutine(AnimatedShow());
		
		string price = AVAppConstants.InAppPurchases[santaInAppPos].Price;
		// The price labels are left unchanged when no price string is available.
		if(price != string.Empty)
		{
			PriceFront.text = price;
			PriceBack.text = PriceFront.text;
		}
		isShowing = true;


		BoxAmountFront.text = SantaToken.Instance.CurrentTokens + "/" + SantaToken.Instance.MaxTokens;
		BoxAmountBack.text = BoxAmountFront.text;

		TimeRemainFront.text = "ONLY " + GameData.DaysRemainOfChristmas + " DAYS REMAINING!";
		TimeRemainBack.text = TimeRemainFront.text;
	}

	void PopupHide()
	{
		// Only closes the popup when it is open, since the purchase event can fire while it is
		// hidden.
		if(isShowing)
		{
			BackButtonOnClick();
		}
	}

	/// <summary>
	/// Handles the animation of the menu over time
	/// </summary>
	IEnumerator AnimatedShow()
	{
		// Begin animation
		isAnimating = true;
		
		ResetForAnimation();

		// Begin tween from up to this scale
		TweenScale scaleTween = TweenScale.Begin(Holder, 0.3f, startScale);
		scaleTween.method = UITweener.Method.EaseInOut;
			
		// Wait to show, then init controls
		yield return new WaitForSeconds(0.3f);
				
		// End animation
		isAnimating = false;
	}
	
	void ResetForAnimation()
	{
		// Scale it back to start
		Holder.transform.localScale = Vector3.zero;
	}
	
	/// <summary>
	/// Animations of the menu being hidden
	/// </summary>
	public IEnumerator AnimatedHide(System.Action finishAction)
	{
		// Begin animation
		isAnimating = true;

		// Begin tween from up to this scale
		TweenScale scaleTween = TweenScale.Begin(Holder, 0.3f, Vector3.zero);
		scaleTween.method = UITweener.Method.EaseInOut;
		
		// Wait to animate
		yield return new WaitForSeconds(0.3f);

		// End animation
		isAnimating = false;
		finishAction();
	}
	
	private void BuyButtonOnClick()
	{
		// Only logs the tap; the popup closes later, when the purchase's OnBought event fires.
		GoogleAnalytics.Instance.LogEvent("Santa", "Buy", string.Empty, 1);
	}

	void BackButtonOnClick()
	{
		// Ignores clicks during a tween and when the panel is not showing, so the hide animation
		// and the PopMenu call do not run twice.
		if (!isAnimating && this.IsPanelShowing())
		{
			StartCoroutine(AnimatedHide(HideFinish));
		}
	}

	/// <summary>
	/// Called when the menu manager wishes to hide this menu (usually paired with animation)
	/// </summary>
	public override void OnBackButtonPressed()
	{
		BackButtonOnClick();
	}

	private void HideFinish()
	{
		// Cleared before popping, so a later purchase event does not try to close a popup that is
		// already gone.
		isShowing = false;
		NMenuManager.Manager.PopMenu();
	}
}
