// Stand-in for the Google Play games service: sign-in succeeds at once; achievements are only counted.
using System;
using UnityEngine;

public static class AVGooglePlayInterface
{
	private static bool sSignedIn;
	public static int AchievementsShown;

	static AVGooglePlayInterface() { Engine.OnClear += Reset; }
	private static void Reset() { sSignedIn = false; AchievementsShown = 0; }

	public static bool IsSignedIn()
	{
		return sSignedIn;
	}

	public static void SignIn()
	{
		Console.WriteLine("Google Play: signed in");
		sSignedIn = true;
	}

	public static void ShowAchievements()
	{
		Console.WriteLine("Google Play: achievements");
		AchievementsShown++;
	}
}
