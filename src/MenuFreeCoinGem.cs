/*
 * Runs a free-rewards menu. Liking on Facebook or posting on Twitter opens the share page, grants
 * 750 coins once, hides that offer and shows a reward dialog. Show refreshes the gem and coin
 * totals and writes the fixed reward texts. It hides each social offer whose PlayerData flag is 1.
 * Other items open the shop on the coins or gems tab, or ask the ads manager for a video. Back
 * pops the menu at once and plays the forward sound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NorleLor;
using Magic;

public class MenuFreeCoinGem : IMenu
{
	public tk2dUIItem Back;
	public tk2dUIItem GemsCoins;
	public tk2dUIItem WatchVideo;
	public tk2dUIItem LikeFacebook;
	public tk2dUIItem LikeTwitter;
	public tk2dUIItem Coins;
	public tk2dUIItem Gems;
	
	public tk2dTextMesh CurrentGems;
	public tk2dTextMesh CurrentCoins;
	
	public tk2dTextMesh FacebookRewardFront;
	public tk2dTextMesh FacebookRewardBack;
	public tk2dTextMesh TwitterRewardFront;
	public tk2dTextMesh TwitterRewardBack;
	public tk2dTextMesh VideoAdRewardFront;
	public tk2dTextMesh VideoAdRewardBack;
	
	public GameObject FacebookHolder;
	public GameObject TwitterHolder;
	public GameObject VideoAdHolder;
	
	/// <summary>
	/// Guards BackButtonOnClick; AnimatedHide sets and clears it within one step, so no press is
	/// ever blocked for long.
	/// </summary>
	bool m_Animating = false;
	
    // Use this for initialization
    void Start()
    {
        Back.OnClick += BackButtonOnClick;
		GemsCoins.OnClick += GemCoinsOnClick;
		WatchVideo.OnClick += WatchVideoOnClick;
		// The social items use OnDown rather than OnClick, so their reward runs as soon as the
		// item is pressed.
		LikeFacebook.OnDown += LikeFacebookOnClick;
		LikeTwitter.OnDown += LikeTwitterOnClick;
		Coins.OnClick += CoinsOnClick;
		Gems.OnClick += GemsOnClick;
    }
	
	public override void Show ()
	{
		base.Show();
		CurrentGems.text = GameData.GemsToSpend.ToString("N0");
		CurrentCoins.text = GameData.CoinsToSpend.ToString("N0");
		
		// The reward amounts are fixed: 750 coins per social offer and 1 for the video. The back
		// copy of each label always matches the front.
		FacebookRewardFront.text = "Get " + 750;
		FacebookRewardBack.text = FacebookRewardFront.text;
		TwitterRewardFront.text = "Get " + 750;
		TwitterRewardBack.text = TwitterRewardFront.text;
		VideoAdRewardFront.text = "Get " + 1;
		VideoAdRewardBack.text = VideoAdRewardFront.text;
		
		// Flag value 1 means the reward was claimed; any other value keeps the offer visible.
		if(PlayerData.FacebookLiked==1)
		{
			FacebookHolder.SetActive(false);	
		}
		else
		{
			FacebookHolder.SetActive(true);	
		}
		
		if(PlayerData.TwitterLiked==1)
		{
			TwitterHolder.SetActive(false);	
		}
		else
		{
			TwitterHolder.SetActive(true);	
		}
	}

	void Update ()
	{
	}
	
	IEnumerator AnimatedHide(Action finishAction)
	{
		m_Animating = true;
		m_Animating = false;
		finishAction();
		yield break;
	}

	public override void OnBackButtonPressed ()
	{
		BackButtonOnClick();
	}
	
	void BackButtonOnClick()
	{
		if(!m_Animating )
		{
			// AnimatedHide calls finishAction before its first yield, and StartCoroutine runs it
			// straight away, so the menu pops within this call.
			StartCoroutine(AnimatedHide(delegate {
					NMenuManager.Manager.PopMenu();
					GameAudioController.PlayMenuForward();
			}));
		}
	}
	
	void WatchVideoOnClick()
	{
		AVUnityAdsManager.Instance.ShowVideo("mainMenuGem");
	}
	
	void LikeFacebookOnClick()
	{
		Wand.OpenGmg("https://www.facebook.com/ExampleGamePage");
		
		// The flag is set before the coins are added, so the next Show hides this offer.
		PlayerData.FacebookLiked = 1;
		CurrentGems.text = GameData.GemsToSpend.ToString("N0");
		CurrentCoins.text = GameData.CoinsToSpend.ToString("N0");
		
		// The reward is added to the spendable total, and that total becomes the stored coin
		// count; for example, 1,200 coins become 1,950.
		GameData.CoinsToSpend += 750;
		PlayerData.Coins = GameData.CoinsToSpend;
		
		CurrentGems.text = GameData.GemsToSpend.ToString("N0");
		CurrentCoins.text = GameData.CoinsToSpend.ToString("N0");
		
		FacebookHolder.SetActive(false);
		
		// The reward is granted whether or not the dialog appears; only the notice is skipped when
		// another dialog is open.
		if(!AVMsgBox.IsShowingDialog())
		{
			AVMsgBox.Show ("Reward ", "You earned " + 750 + " coins!", AVMsgBoxType.OK, delegate ( AVMsgBoxResponse response ){
			});
		}
	}
	
	void LikeTwitterOnClick()
	{
		Wand.OpenShare("https://twitter.com/intent/tweet?hashtags=BMX,TorriRo,BikeBlast&text=I%27m%20playing%20@ExampleGame%20and%20its%20totally%20rad!%20Download%20it%20and%20join%20in%20the%20fun!%20http://download.example/game");
		
		// This follows the same claim steps as the Facebook offer: set the flag, add 750 coins,
		// refresh the labels, hide the offer and notify.
		PlayerData.TwitterLiked = 1;
		GameData.CoinsToSpend += 750;
		PlayerData.Coins = GameData.CoinsToSpend;
		CurrentGems.text = GameData.GemsToSpend.ToString("N0");
		CurrentCoins.text = GameData.CoinsToSpend.ToString("N0");
		TwitterHolder.SetActive(false);
		if(!AVMsgBox.IsShowingDialog())
		{
			AVMsgBox.Show ("Reward ", "You earned " + 750 + " coins!", AVMsgBoxType.OK, delegate ( AVMsgBoxResponse response ){
			});
		}
	}
	
	void GemCoinsOnClick()
	{
	}

	void CoinsOnClick()
	{
		// The coins item passes 2 and the gems item passes 1, each tagged with the same source
		// string.
		NMenuManager.Manager.DisplayShopMenu(2, "Free Coin Gem");
	}

	
	void GemsOnClick()
	{
		NMenuManager.Manager.DisplayShopMenu(1, "Free Coin Gem");
	}
}
