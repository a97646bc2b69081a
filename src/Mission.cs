using UnityEngine;
using System;

// A goal the player works towards; three are active at a time (slots A, B and C).
public class Mission {
	public const int StarsPerRank = 3;

	public static Mission[] OneStarMissions = {
		new Mission(MissionType.UseHelmet, 1, 1),
		new Mission(MissionType.PurchaseAnItem, 1, 1),
		new Mission(MissionType.CollectCoinsWithGlider, 50, 1),
		new Mission(MissionType.UseHelmet, 2, 1),
		new Mission(MissionType.PurchaseAnItem, 2, 1),
		new Mission(MissionType.CollectCoinsWithGlider, 100, 1),
		new Mission(MissionType.UseHelmet, 3, 1),
		new Mission(MissionType.PurchaseAnItem, 3, 1),
		new Mission(MissionType.CollectCoinsWithGlider, 200, 1),
	};

	// Indices into OneStarMissions of the three active missions.
	public static int CurrentMissionA = 0;
	public static int CurrentMissionB = 1;
	public static int CurrentMissionC = 2;

	public static int StarsInRank = 0;
	public static int CurrentRank = 0;
	// Set when any mission completes; the menus clear it once they have shown it.
	public static bool CompletedAMission = false;

	public MissionType Type;
	public int Goal;
	public int Stars;
	public bool Skip;

	private int m_Progress;

	public Mission(MissionType type, int goal, int stars) {
		Type = type;
		Goal = goal;
		Stars = stars;
	}

	public int Progress {
		get { return m_Progress; }
		set {
			int old = m_Progress;
			m_Progress = Math.Max(0, Math.Min(value, Goal));
			if(old < Goal && m_Progress >= Goal) {
				Complete();
			}
		}
	}

	public bool IsComplete {
		get { return m_Progress >= Goal; }
	}

	public string Description {
		get {
			switch(Type) {
				case MissionType.UseHelmet:
					return "Use " + Goal + (Goal == 1 ? " helmet" : " helmets");
				case MissionType.PurchaseAnItem:
					return "Purchase " + Goal + (Goal == 1 ? " item" : " items");
				default:
					return "Collect " + Goal + " coins with the glider";
			}
		}
	}

	// Awards the stars once; a full rank's worth of stars moves up a rank, keeping the rest.
	private void Complete() {
		StarsInRank += Stars;
		while(StarsInRank >= StarsPerRank) {
			StarsInRank -= StarsPerRank;
			CurrentRank++;
		}
		CompletedAMission = true;
	}

	public static void AddProgressToMissions(MissionType type, int amount) {
		AddProgress(CurrentMissionA, type, amount);
		AddProgress(CurrentMissionB, type, amount);
		AddProgress(CurrentMissionC, type, amount);
	}

	private static void AddProgress(int index, MissionType type, int amount) {
		if(index >= 0 && index < OneStarMissions.Length && OneStarMissions[index].Type == type) {
			OneStarMissions[index].Progress += amount;
		}
	}

	// Each completed slot takes the next unused mission; with none left, it keeps its mission.
	public static void UpdateCurrentMissionSet() {
		CurrentMissionA = NextFor(CurrentMissionA);
		CurrentMissionB = NextFor(CurrentMissionB);
		CurrentMissionC = NextFor(CurrentMissionC);
	}

	private static int NextFor(int index) {
		if(!OneStarMissions[index].IsComplete) {
			return index;
		}
		int next = Math.Max(CurrentMissionA, Math.Max(CurrentMissionB, CurrentMissionC)) + 1;
		return next < OneStarMissions.Length ? next : index;
	}

	public static void Save() {
		for(int i = 0; i < OneStarMissions.Length; i++) {
			PlayerPrefs.SetInt("Mission_Progress_" + i, OneStarMissions[i].m_Progress);
		}
		PlayerPrefs.SetInt("Mission_A", CurrentMissionA);
		PlayerPrefs.SetInt("Mission_B", CurrentMissionB);
		PlayerPrefs.SetInt("Mission_C", CurrentMissionC);
		PlayerPrefs.SetInt("Mission_StarsInRank", StarsInRank);
		PlayerPrefs.SetInt("Mission_CurrentRank", CurrentRank);
	}

	// Missing keys give the defaults. Progress is set directly so no stars are awarded again.
	public static void Load() {
		for(int i = 0; i < OneStarMissions.Length; i++) {
			int p = PlayerPrefs.GetInt("Mission_Progress_" + i, 0);
			OneStarMissions[i].m_Progress = Math.Max(0, Math.Min(p, OneStarMissions[i].Goal));
			OneStarMissions[i].Skip = false;
		}
		CurrentMissionA = LoadIndex("Mission_A", 0);
		CurrentMissionB = LoadIndex("Mission_B", 1);
		CurrentMissionC = LoadIndex("Mission_C", 2);
		StarsInRank = PlayerPrefs.GetInt("Mission_StarsInRank", 0);
		CurrentRank = PlayerPrefs.GetInt("Mission_CurrentRank", 0);
		CompletedAMission = false;
	}

	private static int LoadIndex(string key, int defaultIndex) {
		int index = PlayerPrefs.GetInt(key, defaultIndex);
		return (index >= 0 && index < OneStarMissions.Length) ? index : defaultIndex;
	}
}
