/*
 * Adds amount to a saved counter keyed "Achievement_" plus the type name, starting from zero.
 */
using UnityEngine;

// Saved counters behind the achievements.
public static class Achievements {
	public static void AddProgressToAchievements(AchievementType type, int amount) {
		string key = "Achievement_" + type;
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + amount);
	}
}
