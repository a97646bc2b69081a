using UnityEngine;
using System;

// The word of the day and the streak of days it has been completed. Days are counted from a
// fixed epoch; all state lives in PlayerPrefs under "Daily_" keys.
public class DailyTaskManager {
	private static DailyTaskManager s_Manager;
	public static DailyTaskManager Manager {
		get {
			if(s_Manager == null) {
				s_Manager = new DailyTaskManager();
			}
			return s_Manager;
		}
	}

	private static readonly string[] Words = {
		"bmx", "ramp", "jump", "trick", "flip", "pedal", "wheel", "grind", "stunt", "spin"
	};
	private static readonly DateTime Epoch = new DateTime(2000, 1, 1);

	private const string WordDayKey = "Daily_WordDay";
	private const string WordKey = "Daily_Word";
	private const string ProgressKey = "Daily_Progress";
	private const string DaysCompletedKey = "Daily_DaysCompleted";
	private const string LastCompletedDayKey = "Daily_LastCompletedDay";

	private static int Today() {
		return (DateTime.Today - Epoch).Days;
	}

	public string GetCurrentWord() {
		CheckForWordReset();
		return PlayerPrefs.GetString(WordKey);
	}

	// The letters of today's word collected so far.
	public string GetCurrentProgress() {
		CheckForWordReset();
		return PlayerPrefs.GetString(ProgressKey);
	}

	// True until today's word has been completed.
	public bool WordAvailable {
		get {
			CheckForWordReset();
			return PlayerPrefs.GetInt(LastCompletedDayKey, -1) != Today();
		}
	}

	// Days completed in the current streak.
	public int GetStreakLength() {
		CheckForWordReset();
		return PlayerPrefs.GetInt(DaysCompletedKey, 0);
	}

	// The same, kept inside PlayerData.DailyRewards for indexing the next reward.
	public int GetDaysCompleted() {
		return Math.Min(GetStreakLength(), PlayerData.DailyRewards.Length - 1);
	}

	// On a new day: a new word with no progress. A missed day, or a streak past the last
	// reward, starts the streak again.
	public void CheckForWordReset() {
		int today = Today();
		if(PlayerPrefs.GetInt(WordDayKey, -1) == today) {
			return;
		}
		PlayerPrefs.SetInt(WordDayKey, today);
		PlayerPrefs.SetString(WordKey, Words[((today % Words.Length) + Words.Length) % Words.Length]);
		PlayerPrefs.SetString(ProgressKey, "");

		int days = PlayerPrefs.GetInt(DaysCompletedKey, 0);
		int lastCompleted = PlayerPrefs.GetInt(LastCompletedDayKey, -1);
		if((days > 0 && lastCompleted < today - 1) || days >= PlayerData.DailyRewards.Length) {
			PlayerPrefs.SetInt(DaysCompletedKey, 0);
		}
	}
}
