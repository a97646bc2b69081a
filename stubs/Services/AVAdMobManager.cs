// Stand-in for the banner-ad service: only remembers whether the banner is up.
using System;
using UnityEngine;

public class AVAdMobManager
{
	private static AVAdMobManager sInstance;

	static AVAdMobManager() { Engine.OnClear += Reset; }
	private static void Reset() { sInstance = null; }

	public static AVAdMobManager Instance
	{
		get { if (sInstance == null) sInstance = new AVAdMobManager(); return sInstance; }
	}

	public bool BannerShowing;

	public void ShowBanner()
	{
		BannerShowing = true;
	}

	public void HideBanner()
	{
		BannerShowing = false;
	}
}
