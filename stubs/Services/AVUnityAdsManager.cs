// Stand-in for the video-ad service: every zone has a video, and it counts as watched at once.
using System;
using UnityEngine;

public class AVUnityAdsManager
{
	private static AVUnityAdsManager sInstance;

	static AVUnityAdsManager() { Engine.OnClear += Reset; }
	private static void Reset() { sInstance = null; }

	public static AVUnityAdsManager Instance
	{
		get { if (sInstance == null) sInstance = new AVUnityAdsManager(); return sInstance; }
	}

	// Raised with the zone once its video has been watched.
	public event Action<string> OnVideoWatched;

	public bool VideoAvailable(string zone)
	{
		return true;
	}

	public void ShowVideo(string zone)
	{
		Console.WriteLine("Video ad: " + zone);
		if (OnVideoWatched != null) OnVideoWatched(zone);
	}
}
