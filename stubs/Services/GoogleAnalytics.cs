// Stand-in for the analytics service: prints each event and keeps it as "category|action|label|value".
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics
{
	private static GoogleAnalytics sInstance;

	static GoogleAnalytics() { Engine.OnClear += Reset; }
	private static void Reset() { sInstance = null; }

	public static GoogleAnalytics Instance
	{
		get { if (sInstance == null) sInstance = new GoogleAnalytics(); return sInstance; }
	}

	public List<string> Events = new List<string>();

	/// <summary>
	/// Unlike the real analytics service, this stub sends nothing out of the process.
	/// </summary>
	public void LogEvent(string category, string action, string label, long value)
	{
		string e = category + "|" + action + "|" + label + "|" + value;
		Console.WriteLine("Analytics: " + e);
		Events.Add(e);
	}
}
