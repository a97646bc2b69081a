/*
 * Drives the daily word-task menu: it shows one reward panel per streak day, a countdown to local
 * midnight, the current word and its progress, and the prize for the next completed day. Show
 * refreshes the task state from DailyTaskManager, fills the labels and slides the buttons and
 * panel in from off-screen. The back and missions buttons slide everything out again and only then
 * change menus through NMenuManager. The shared AnimatingMenu flag blocks those buttons while a
 * slide is running. The achievements button may start a sign-in, which Update then polls until it
 * can open the achievements screen.
 */
using UnityEngine;
using System.Collections;
using System;

public class MenuDailyTask : IMenu
{
    public tk2dUIItem BackButton,
                      MissionsButton,
                      DailyTaskButton;

    public GameObject BackButtonObject,
                      DailyTaskObject,
                      PanelObject,
                      MissionsObject,
                      AchievementsObject;

    public tk2dTextMesh TimeRemainingLabel,
                          WOD,
                          WODOutline,
                          Prize;

    public GameObject   WODHolder,
                      DayCompleteHolder,
                      PrizeCoin,
                      PrizeGem;

    /// <summary>
    /// Rest positions taken in Start; the show tween returns to them and the hide tween offsets
    /// from them.
    /// </summary>
    private Vector3 initialBackPosition,
                     initialDailyTaskPosition,
                     initialMissionPosition,
                     initialPanelPosition,
                     initialAchievementsPosition;

    /// <summary>
    /// One streak-day panel, filled from the reward table entry at its own index.
    /// </summary>
    [System.Serializable]
    public class TaskPanel
    {
        public tk2dTextMesh Prize;
        public GameObject CompleteTick;

        public void UpdateInfo(int pos)
        {
            // The sign of a reward gives its currency: positive means coins, negative means gems.
            // For example, -5 shows "5 GEMS".
            int prize = PlayerData.DailyRewards[pos];
            string label = " COINS";
            if(prize < 0)
            {
                label = " GEMS";
            }
            Prize.text = Math.Abs(prize) + label;
            // Days below the streak length count as done, so a streak of 2 ticks panels 0 and 1.
            if(DailyTaskManager.Manager.GetStreakLength() > pos)
            {
                CompleteTick.SetActive(true);
            }
            else
            {
                CompleteTick.SetActive(false);
            }
        }
    }
    public TaskPanel[] TaskPanels;

    private int m_PreviousSecond = 0;
    public tk2dUIItem Achievements;
    private bool pressedSignIn;

    private float
        TabAX,
        TabBX,
        TabCX,
        TabDX,
        TabEX;

    private float XOffscreenOffset,
                  YOffscreenOffset;

    Vector3 BackButtonPos,
            TimeRemainingPos,
            DailTaskPos,
            CurrentWordPos;

    // Use this for initialization
    void Start()
    {
        BackButton.OnClick += BackButtonOnClick;
        DailyTaskButton.OnClick += DailyTaskButtonOnClick;
        MissionsButton.OnClick += MissionsButtonOnClick;

        // These must be read before any tween moves the objects, because every later animation is
        // measured from them.
        initialBackPosition = BackButtonObject.transform.localPosition;
        initialMissionPosition = MissionsObject.transform.localPosition;
        initialDailyTaskPosition = DailyTaskObject.transform.localPosition;
        initialPanelPosition = PanelObject.transform.localPosition;
        initialAchievementsPosition = AchievementsObject.transform.localPosition;

        for (int i = 0; i < TaskPanels.Length; ++i)
        {
            TaskPanels[i].UpdateInfo(i);
        }

        Achievements.OnClick += AchievementsButtonOnClick;
    }

    bool AnimatingMenu = false;

    Vector3
        XOffset,
        UpOffset,
        DownOffset;

    // Update is called once per frame
    void Update()
    {
        // Time left until the next local midnight, which is always less than a day, so Hours alone
        // covers it. At 22:14:30 this is 01:45:30.
        TimeSpan ts = DateTime.Today.AddDays(1) - DateTime.Now;
        // The label is only rebuilt when the seconds value changes, not on every frame.
        if (ts.Seconds != m_PreviousSecond)
        {
            m_PreviousSecond = ts.Seconds;
            // Pads single digits, so 7 hours becomes "07".
            string hoursLeft = (ts.Hours.ToString().Length == 1 ? "0" : string.Empty) + ts.Hours.ToString();
            string minutesLeft = (ts.Minutes.ToString().Length == 1 ? "0" : string.Empty) + ts.Minutes.ToString();
            string secondsLeft = (ts.Seconds.ToString().Length == 1 ? "0" : string.Empty) + ts.Seconds.ToString();
            TimeRemainingLabel.text = hoursLeft + ":" + minutesLeft + ":" + secondsLeft;
        }

        // Set when the achievements button had to start a sign-in; the screen opens on the first
        // frame that sign-in is reported done, and the flag is then cleared.
        if (pressedSignIn)
        {
            if (AVGooglePlayInterface.IsSignedIn())
            {
                AVGooglePlayInterface.ShowAchievements();
                pressedSignIn = false;
            }
        }
    }

    public override void Show()
    {
        base.Show();

        // Runs before the panels and word are read, so a day change is applied before anything is
        // drawn.
        DailyTaskManager.Manager.CheckForWordReset();
        for (int i = 0; i < TaskPanels.Length; ++i)
        {
            TaskPanels[i].UpdateInfo(i);
        }

        // The prize is the reward for the day after those already completed; with 2 days done it
        // reads entry 2.
        int PrizeReward = PlayerData.DailyRewards[DailyTaskManager.Manager.GetDaysCompleted()];
        Prize.text = "WIN " + Math.Abs(PrizeReward);
        // A reward of zero counts as coins here.
        if(PrizeReward >= 0)
        {
            PrizeCoin.SetActive(true);
            PrizeGem.SetActive(false);
        }
        else
        {
            PrizeCoin.SetActive(false);
            PrizeGem.SetActive(true);
        }

        // When no word is available, the day-complete view replaces the word display.
        if(!DailyTaskManager.Manager.WordAvailable)
        {
            DayCompleteHolder.SetActive(true);
            WODHolder.SetActive(false);
        }
        else
        {
            DayCompleteHolder.SetActive(false);
            WODHolder.SetActive(true);
        }

        this.StartCoroutine(AnimatedShow());
        PlayerData.ShowingNewDailyMissionTag = false;
        PositionWOD();
    }

    void PositionWOD()
    {
        WODOutline.text = DailyTaskManager.Manager.GetCurrentWord().ToUpper();
        WOD.text = DailyTaskManager.Manager.GetCurrentProgress().ToUpper();

        // extents is half the width of the full word, so this left edge centres the whole word on
        // x = 0. The progress text shares this left edge, so its letters sit over the same letters
        // of the outline.
        WODOutline.transform.localPosition = new Vector3(-WODOutline.GetEstimatedMeshBoundsForString(DailyTaskManager.Manager.GetCurrentWord().ToUpper()).extents.x,WODOutline.transform.localPosition.y,WODOutline.transform.localPosition.z);
        WOD.transform.localPosition = WODOutline.transform.localPosition;
    }

    public override void StartCameraTransition()
    {
        csGranRun.Instance.ApplyCameraTransform(csGranRun.Instance.MenuCamTransforms.Missions);
    }

    /// <summary>
    /// Clears the pending sign-in so achievements don't pop up after this menu has closed.
    /// </summary>
    public override void Hide()
    {
        pressedSignIn = false;
        base.Hide();
    }

    void ResetAnimationTransforms()
    {
        // The panel moves up while the buttons move down, so the show tween brings them in from
        // opposite sides.
        BackButtonObject.transform.localPosition = initialBackPosition + Vector3.down * YOffscreenOffset;
        MissionsObject.transform.localPosition = initialMissionPosition + Vector3.down * YOffscreenOffset;
        DailyTaskObject.transform.localPosition = initialDailyTaskPosition + Vector3.down * YOffscreenOffset;
        PanelObject.transform.localPosition = initialPanelPosition + Vector3.up * YOffscreenOffset;
        AchievementsObject.transform.localPosition = initialAchievementsPosition + Vector3.down * YOffscreenOffset;
    }

    IEnumerator AnimatedShow()
    {
        // Button clicks are ignored while this is true, for the length of the tweens.
        AnimatingMenu = true;

        ResetAnimationTransforms();

        AVUtility.TweenPositionEaseInOut(BackButtonObject, TWEEN_POSITION_TIME, initialBackPosition);
        AVUtility.TweenPositionEaseInOut(MissionsObject, TWEEN_POSITION_TIME, initialMissionPosition);
        AVUtility.TweenPositionEaseInOut(DailyTaskObject, TWEEN_POSITION_TIME, initialDailyTaskPosition);
        AVUtility.TweenPositionEaseInOut(PanelObject, TWEEN_POSITION_TIME, initialPanelPosition);
        AVUtility.TweenPositionEaseInOut(AchievementsObject, TWEEN_POSITION_TIME, initialAchievementsPosition);

        // Waits the length of the tweens before buttons respond again.
        yield return new WaitForSeconds(TWEEN_POSITION_TIME);

        AnimatingMenu = false;
    }

    /// <summary>
    /// Mirrors AnimatedShow toward the off-screen positions, then runs finishAction once the flag
    /// is cleared.
    /// </summary>
    IEnumerator AnimatedHide(System.Action finishAction)
    {
        AnimatingMenu = true;

        AVUtility.TweenPositionEaseInOut(BackButtonObject, TWEEN_POSITION_TIME, initialBackPosition + Vector3.down * YOffscreenOffset);
        AVUtility.TweenPositionEaseInOut(MissionsObject, TWEEN_POSITION_TIME, initialMissionPosition + Vector3.down * YOffscreenOffset);
        AVUtility.TweenPositionEaseInOut(DailyTaskObject, TWEEN_POSITION_TIME, initialDailyTaskPosition + Vector3.down * YOffscreenOffset);
        AVUtility.TweenPositionEaseInOut(PanelObject, TWEEN_POSITION_TIME, initialPanelPosition + Vector3.up * YOffscreenOffset);
        AVUtility.TweenPositionEaseInOut(AchievementsObject, TWEEN_POSITION_TIME, initialAchievementsPosition + Vector3.down * YOffscreenOffset);

        yield return new WaitForSeconds(TWEEN_POSITION_TIME);

        AnimatingMenu = false;

        finishAction();
    }

    void BackButtonOnClick()
    {
        if (!AnimatingMenu)
        {
            GameAudioController.PlayMenuBack();
            // The menu is popped only after the slide-out ends, so the animation plays in full.
            this.StartCoroutine(AnimatedHide(() =>
            {
                NMenuManager.Manager.PopMenu();
            }));
        }
    }

    void MissionsButtonOnClick()
    {
        if (!AnimatingMenu)
        {
            // Pops this menu first and then opens the missions menu, both after the slide-out.
            this.StartCoroutine(AnimatedHide(() =>
            {
                NMenuManager.Manager.PopMenu();
                NMenuManager.Manager.DisplayMissionsMenu();
            }));
        }
    }

    /// <summary>
    /// Not guarded by AnimatingMenu, so it responds even during a slide.
    /// </summary>
    private void AchievementsButtonOnClick()
    {
        if (AVGooglePlayInterface.IsSignedIn())
        {
            AVGooglePlayInterface.ShowAchievements();
        }
        else
        {
            AVGooglePlayInterface.SignIn();
            pressedSignIn = true;
        }
    }

    void DailyTaskButtonOnClick()
    {

    }

    /// <summary>
    /// The device back button takes the same guarded path as the on-screen one.
    /// </summary>
    public override void OnBackButtonPressed()
    {
        BackButtonOnClick();
    }
}
