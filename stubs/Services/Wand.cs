// Stand-in for the native link opener: prints and keeps each url.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Magic
{
	public static class Wand
	{
		public static List<string> Opened = new List<string>();

		static Wand() { Engine.OnClear += Reset; }
		private static void Reset() { Opened.Clear(); }

		public static void OpenGmg(string url)
		{
			Console.WriteLine("Open: " + url);
			Opened.Add(url);
		}

		public static void OpenShare(string url)
		{
			Console.WriteLine("Share: " + url);
			Opened.Add(url);
		}
	}
}
