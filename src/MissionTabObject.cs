/*
 * Fills one pause-menu row from a Mission: its description, progress shown as "progress/goal", one
 * star object per earned star, the complete tick and the skip button. AnimateComplete shows the
 * tick and hides skip, waits one second, then refills the row with the next mission, and
 * IsAnimating is true for that whole wait.
 */
using UnityEngine;
using System.Collections;

// One mission row of the pause menu.
public class MissionTabObject : MonoBehaviour {
	public tk2dUIItem SkipMissionButton;
	public tk2dTextMesh DescriptionText;
	public tk2dTextMesh ProgressText;
	public GameObject[] Stars;
	public GameObject CompleteTick;

	public bool IsAnimating { get; private set; }

	public void UpdateWithMission(Mission mission, bool showSkip) {
		bool complete = mission.IsComplete;
		DescriptionText.text = mission.Description;
		ProgressText.text = mission.Progress + "/" + mission.Goal;
		for(int i = 0; i < Stars.Length; i++) {
			// With three star objects and mission.Stars at 2, stars 0 and 1 show and star 2 hides;
			// a count above the array length shows them all.
			Stars[i].SetActive(i < mission.Stars);
		}
		CompleteTick.SetActive(complete);
		// A complete mission never offers skip, even when showSkip is true.
		SkipMissionButton.gameObject.SetActive(showSkip && !complete);
	}

	// Shows the tick for a second, then the next mission.
	public void AnimateComplete(Mission next) {
		StartCoroutine(AnimateCompleteRoutine(next));
	}

	private IEnumerator AnimateCompleteRoutine(Mission next) {
		IsAnimating = true;
		CompleteTick.SetActive(true);
		SkipMissionButton.gameObject.SetActive(false);
		yield return new WaitForSeconds(1f);
		// Skip is asked for here, so the next mission shows the skip button unless it is already
		// complete.
		UpdateWithMission(next, true);
		IsAnimating = false;
	}
}
