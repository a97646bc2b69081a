using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MenuPause : IMenu {
	private Vector3 leftOffset = new Vector3(-3f, 0f, 0f);
	
	private int m_PreviousSecond;
	
	private bool m_Animating = false;
	
	public tk2dUIItem ResumeButton;
	public tk2dUIItem HomeButton;
	public tk2dUIItem ShopButton;
	public tk2dUIItem SettingsButton;
	
	private Vector3 origResumePos;
	private Vector3 origHomePos;
	private Vector3 origShopButtonPos;
	private Vector3 origSettingsButtonPos;
	
	private Vector3 origDailyPos;
	private Vector3 origMissionsPos;
	
	private Vector3 origTitlePos;
	
	//DailyTaskManager stuff
	public GameObject WODHolder;
	public GameObject DayCompleteHolder;
	
	//DAILY REWARDS
	public tk2dTextMesh PrizeText;
	public GameObject PrizeCoin;
	public GameObject PrizeGem;
	
	private GamePlayer m_PlayerObject;

	public tk2dTextMesh TimeRemaining;

	public tk2dTextMesh WODOutline;
	public tk2dTextMesh WOD;
	
	public GameObject ResumeObject;
	public GameObject HomeObject;
	public GameObject ShopObject;
	public GameObject SettingsObject;
	public GameObject DailyObject;
	public GameObject MissionsObject;
	public GameObject TitleObject;
	public MissionTabObject[] MissionTabs;
	
	void Start() {
		ResumeButton.OnClick += BackButtonOnClick;
		HomeButton.OnClick += MainMenuButtonOnClick;
		SettingsButton.OnClick += SettingsButtonOnClick;
		ShopButton.OnClick += ShopButtonOnClick;
		
		MissionTabs[0].SkipMissionButton.OnClick += FinishMissionAOnClick;
		MissionTabs[1].SkipMissionButton.OnClick += FinishMissionBOnClick;
		MissionTabs[2].SkipMissionButton.OnClick += FinishMissionCOnClick;
		
		m_PlayerObject = FindObjectOfType(typeof(GamePlayer)) as GamePlayer;
		
		origResumePos = ResumeObject.transform.localPosition;
		origHomePos = HomeObject.transform.localPosition;
		origShopButtonPos = ShopObject.transform.localPosition;
		origSettingsButtonPos = SettingsObject.transform.localPosition;
		
		origDailyPos = DailyObject.transform.localPosition;
		origMissionsPos = MissionsObject.transform.localPosition;
		
		origTitlePos = TitleObject.transform.localPosition;
		

	}
	
	void Update ()
	{
		TimeSpan timeToMidnight = DateTime.Today.AddDays(1) - DateTime.Now;
        if (timeToMidnight.Seconds != m_PreviousSecond){
            m_PreviousSecond = timeToMidnight.Seconds;
            string h = (timeToMidnight.Hours.ToString().Length == 1 ? "0" : "") + timeToMidnight.Hours;
            string m = (timeToMidnight.Minutes.ToString().Length == 1 ? "0" : "") + timeToMidnight.Minutes;
            string s = (timeToMidnight.Seconds.ToString().Length == 1 ? "0" : "") + timeToMidnight.Seconds;
            TimeRemaining.text = h + ":" +  m + ":" + s;
        }
        
        if ( GameData.WatchingVid )
        {
        	Debug.Log("remove pause");
        	StartCoroutine(HideMe());
        	GameData.WatchingVid = false;
        }
        
	}
	
	public override void Show() {
		base.Show();
		
		GameData.GameState = GameState.Pause;
		
		AudioManager.Manager.PauseAll();
		csGranRun.Instance.PauseObstacleAudio(true);
		StartCoroutine(AnimatedShow());
		
		PositionWOD();
		
		UpdateAllMissionTabs();
		
		int prize = PlayerData.DailyRewards[DailyTaskManager.Manager.GetDaysCompleted()];
		PrizeText.text = "WIN "+Math.Abs(prize);
		if(prize >= 0) {
			PrizeCoin.SetActive(true);
			PrizeGem.SetActive(false);
		}
		else {
			PrizeCoin.SetActive(false);
			PrizeGem.SetActive(true);
		}
		
		if(!DailyTaskManager.Manager.WordAvailable) {
			DayCompleteHolder.SetActive(true);
			WODHolder.SetActive(false);
		}
		else {
			DayCompleteHolder.SetActive(false);
			WODHolder.SetActive(true);	
		}
		
		if ( !PlayerData.CompletedTutorial )
		{
			HomeObject.SetActive( false );
			ShopObject.SetActive( false );
			SettingsObject.SetActive(false);
		}
		else
		{
			HomeObject.SetActive( true );
			ShopObject.SetActive( true );
			SettingsObject.SetActive(true);
		}
		
	}
	
	private void PositionWOD() {
		WODOutline.text = DailyTaskManager.Manager.GetCurrentWord().ToUpper();
		WOD.text = DailyTaskManager.Manager.GetCurrentProgress().ToUpper();
		
		//we need centered text for this, so move it by half the width of this text
		WODOutline.transform.localPosition = new Vector3(
			-WODOutline.GetEstimatedMeshBoundsForString(DailyTaskManager.Manager.GetCurrentWord().ToUpper()).extents.x,
			WODOutline.transform.localPosition.y,
			WODOutline.transform.localPosition.z
		);
		WOD.transform.localPosition = WODOutline.transform.localPosition;
	}
	
	private void ResetTransformsForAnimation()
	{
		SettingsObject.transform.localPosition = origSettingsButtonPos+leftOffset;
		DailyObject.transform.localPosition = origDailyPos+leftOffset;
		MissionsObject.transform.localPosition = origMissionsPos+leftOffset;
		HomeObject.transform.localPosition = origHomePos+leftOffset;
		ResumeObject.transform.localPosition = origResumePos+leftOffset;
		ShopObject.transform.localPosition = origShopButtonPos+leftOffset;
		
		TitleObject.transform.localPosition = origTitlePos+leftOffset;
	}
	
	private IEnumerator AnimatedShow() {
		ResetTransformsForAnimation();
	
		AVUtility.TweenPositionEaseInOut( SettingsObject, TWEEN_POSITION_TIME, origSettingsButtonPos );
		
		yield return new WaitForSeconds(0.04f);
		
		yield return new WaitForSeconds(0.04f);
		
		AVUtility.TweenPositionEaseInOut( TitleObject, TWEEN_POSITION_TIME, origTitlePos );
		AVUtility.TweenPositionEaseInOut( DailyObject, TWEEN_POSITION_TIME, origDailyPos );
		
		yield return new WaitForSeconds(0.04f);
		
		AVUtility.TweenPositionEaseInOut( MissionsObject, TWEEN_POSITION_TIME, origMissionsPos );
		
		yield return new WaitForSeconds(0.04f);
		
		AVUtility.TweenPositionEaseInOut( HomeObject, TWEEN_POSITION_TIME, origHomePos );
		AVUtility.TweenPositionEaseInOut( ResumeObject, TWEEN_POSITION_TIME, origResumePos );
		AVUtility.TweenPositionEaseInOut( ShopObject, TWEEN_POSITION_TIME, origShopButtonPos );
		
	}
	
	private IEnumerator AnimatedHide(System.Action finishAction) {
		m_Animating = true;
		
		AVUtility.TweenPositionEaseInOut( SettingsObject, TWEEN_POSITION_TIME, origSettingsButtonPos+leftOffset );
		
		yield return new WaitForSeconds(0.04f);
		
		AVUtility.TweenPositionEaseInOut( TitleObject, TWEEN_POSITION_TIME, origTitlePos+leftOffset );
		
		yield return new WaitForSeconds(0.04f);
		
		AVUtility.TweenPositionEaseInOut( DailyObject, TWEEN_POSITION_TIME, origDailyPos+leftOffset );
		
		yield return new WaitForSeconds(0.04f);
		
		AVUtility.TweenPositionEaseInOut( MissionsObject, TWEEN_POSITION_TIME, origMissionsPos+leftOffset );
		
		yield return new WaitForSeconds(0.04f);
		
		AVUtility.TweenPositionEaseInOut( HomeObject, TWEEN_POSITION_TIME, origHomePos+leftOffset );
		AVUtility.TweenPositionEaseInOut( ResumeObject, TWEEN_POSITION_TIME, origResumePos+leftOffset );
		AVUtility.TweenPositionEaseInOut( ShopObject, TWEEN_POSITION_TIME, origShopButtonPos+leftOffset );
		
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		
		m_Animating = false;
		
		finishAction.Invoke();		
	}
	
	private void MainMenuButtonOnClick() {
		AVMsgBox.Show("Main Menu", "Are you sure you want to go back to the menu?", AVMsgBoxType.YES_NO, (response) =>{
			
			if ( response == AVMsgBoxResponse.YES )
			{
				if ( !m_Animating )
				{
					StartCoroutine( AnimatedHide( ()=>{
					
						NMenuManager.Manager.CloseResurrectionWhiteBack();
	
						m_PlayerObject.KillPlayer(true, null, false);
						NMenuManager.Manager.EndGame();
	
						NMenuManager.Manager.PopMenu();
						NMenuManager.Manager.PopMenu();
					}));
				}
			}
		});
	}
	
	private void BackButtonOnClick() {
		if ( !m_Animating )
		{
			GameAudioController.PlayMenuBack();
			StartCoroutine( AnimatedHide( ()=>{
			
				NMenuManager.Manager.PopMenu();
				NMenuManager.Manager.SetPlayResumeCountdown();
			}));
		}
		
	}
	
	private void SettingsButtonOnClick() {
		if ( !m_Animating )
		{
			StartCoroutine( AnimatedHide( ()=>{
				NMenuManager.Manager.DisplaySettingsMenu();	
				GameAudioController.PlayMenuForward();	
			}));
		}
		
	}

	private void ShopButtonOnClick() {
		if ( !m_Animating )
		{
			StartCoroutine( AnimatedHide( ()=>{
			
				NMenuManager.Manager.CloseResurrectionWhiteBack();
				NMenuManager.Manager.DisplayShopMenu(0, "Pause");	
				GameAudioController.PlayMenuForward();	
			}));
		}
	}
	
	public override void OnBackButtonPressed() {
		BackButtonOnClick();
	}
	
	/**** Missions *****/
	private void FinishMissionAOnClick() {
		if(Mission.CurrentMissionA < Mission.OneStarMissions.Length 
				&& !MissionTabs[0].IsAnimating)
		{
			SkipMission(Mission.OneStarMissions[Mission.CurrentMissionA], 0);
		}
	}
	
	private void FinishMissionBOnClick() {
		if(Mission.CurrentMissionB < Mission.OneStarMissions.Length && !MissionTabs[1].IsAnimating)
		{
			SkipMission(Mission.OneStarMissions[Mission.CurrentMissionB], 1);
		}
	}
	
	private void FinishMissionCOnClick() {
		if(Mission.CurrentMissionC < Mission.OneStarMissions.Length && !MissionTabs[2].IsAnimating)
		{
			SkipMission(Mission.OneStarMissions[Mission.CurrentMissionC], 2);
		}
	}
	public void SkipMission(Mission missionToSkip, int tabIndex) {
		if(missionToSkip.Progress < missionToSkip.Goal && !AVMsgBox.IsShowingDialog()) {
			AVMsgBox.Show("Are You Sure? ", "Are you sure you want to skip this mission for " + 2500*missionToSkip.Stars 
					+ " Coins?", AVMsgBoxType.YES_NO, (AVMsgBoxResponse response) =>{ 
				if(response == AVMsgBoxResponse.YES && GameData.CoinsToSpend >= 2500*missionToSkip.Stars) {
					SkipMissionAfterPopup(missionToSkip, tabIndex);
				}
			});
		}
	}
	
	public void SkipMissionAfterPopup(Mission missionToSkip, int tabIndex) {
		switch(NMenuManager.Manager.CanSpendAmountAndPurchase(2500*missionToSkip.Stars)) {
			case (PurchaseAttempt.SUCCESSFUL_PURCHASE):
				bool updateMissions = true;
				
				if(Mission.CompletedAMission) {
					updateMissions = false;
				}
				
				missionToSkip.Skip = true;
				missionToSkip.Progress = missionToSkip.Goal;
				
				if(updateMissions) {
					Mission.CompletedAMission = false;
				}
				if (tabIndex == 0)
				{
					UpdateMissionTabA();
				}
				else if ( tabIndex == 1 )
				{
					UpdateMissionTabB();
				}
				else
				{
					UpdateMissionTabC();
				}
				
				PlayerData.SaveAll();

				NMenuManager.Manager.m_MissionComplete.SetBarExternal();
			break;
		}
	}
	
	private void UpdateAllMissionTabs() {
		MissionTabs[0].UpdateWithMission(Mission.OneStarMissions[Mission.CurrentMissionA], true);
		
		MissionTabs[1].UpdateWithMission(Mission.OneStarMissions[Mission.CurrentMissionB], true);
		
		MissionTabs[2].UpdateWithMission(Mission.OneStarMissions[Mission.CurrentMissionC], true);
	}
	
	private IEnumerator HideMe() {
		yield return new WaitForEndOfFrame();
		BackButtonOnClick();
	}
	
	public void UpdateMissionTabA() {
		int tempVal = Mission.CurrentMissionA;
		MissionTabs[0].UpdateWithMission(Mission.OneStarMissions[tempVal], true);
		if(Mission.OneStarMissions[tempVal].Progress >= Mission.OneStarMissions[tempVal].Goal) {
			Mission.UpdateCurrentMissionSet();
			tempVal = Mission.CurrentMissionA;
			MissionTabs[0].AnimateComplete(Mission.OneStarMissions[tempVal]);
		}
	}
	
	public void UpdateMissionTabB() {
		int tempVal = Mission.CurrentMissionB;
		MissionTabs[1].UpdateWithMission(Mission.OneStarMissions[tempVal], true);
		if(Mission.OneStarMissions[tempVal].Progress >= Mission.OneStarMissions[tempVal].Goal) {
			Mission.UpdateCurrentMissionSet();
			tempVal = Mission.CurrentMissionB;
			MissionTabs[1].AnimateComplete(Mission.OneStarMissions[tempVal]);
		}
	}
	
	public void UpdateMissionTabC() {
		int tempVal = Mission.CurrentMissionC;
		MissionTabs[2].UpdateWithMission(Mission.OneStarMissions[tempVal], true);
		if(Mission.OneStarMissions[tempVal].Progress >= Mission.OneStarMissions[tempVal].Goal) {
			Mission.UpdateCurrentMissionSet();
			tempVal = Mission.CurrentMissionC;
			MissionTabs[2].AnimateComplete(Mission.OneStarMissions[tempVal]);
		}
	}
}
