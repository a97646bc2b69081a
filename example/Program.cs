/*
 * Reads commands from redirected standard input, one per non-blank line, acts on the menu on top
 * or the open dialog, runs frames for a settle time, then prints the state. Scene.Build runs first
 * and gives the manager that every later step reads. Each command is echoed, followed by the top
 * menu's texts, its buttons, any dialog and the coin and gem balances. When input is not
 * redirected, or holds only blank lines, seven seconds run untouched and the state prints once.
 */
using System;
using System.Globalization;
using NorleLor;
using UnityEngine;

/// <summary>
/// The start: builds the scene, runs the frames and takes the player's hand from standard input:
/// tap NAME, back, answer yes|no|ok, wait SECONDS.
/// </summary>
public static class Program
{
	const float FRAME = 1f / 30f;

	public static void Main()
	{
		NMenuManager manager = Scene.Build();
		bool anyInput = false;
		string line;
		// The redirect check comes first, so an interactive console skips the loop entirely and
		// falls through to the seven-second run.
		while (Console.IsInputRedirected && (line = Console.ReadLine()) != null)
		{
			// At most two parts, so a button name with spaces stays whole: "tap Shop Button" gives
			// "tap" and "Shop Button".
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			if (words[0].Length == 0)
			{
				continue;
			}
			anyInput = true;
			Console.WriteLine("> " + line.Trim());
			// Each command is followed by one second of frames unless wait sets its own time or
			// the command is unknown.
			float settle = 1f;
			switch (words[0])
			{
				case "tap":
					if (!Tap(manager, words.Length > 1 ? words[1] : string.Empty))
					{
						Console.WriteLine("No button " + (words.Length > 1 ? words[1] : string.Empty) + " on the menu on top");
					}
					break;
				case "back":
					Input.PressKey(KeyCode.Escape);
					break;
				case "answer":
					if (!AVMsgBox.IsShowingDialog())
					{
						Console.WriteLine("No dialog is open");
						break;
					}
					// Missing words default to ok and case is ignored; a word naming no response
					// makes Enum.Parse throw.
					AVMsgBox.Answer((AVMsgBoxResponse)Enum.Parse(typeof(AVMsgBoxResponse), words.Length > 1 ? words[1] : "ok", true));
					break;
				case "wait":
					// Invariant culture, so "0.5" parses with a dot whatever the machine's locale.
					settle = float.Parse(words.Length > 1 ? words[1] : "1", CultureInfo.InvariantCulture);
					break;
				default:
					Console.WriteLine("Commands: tap NAME, back, answer yes|no|ok, wait SECONDS");
					settle = 0f;
					break;
			}
			Run(settle);
			Print(manager);
		}
		if (!anyInput)
		{
			Run(7f);
			Print(manager);
		}
	}

	static void Run(float seconds)
	{
		// The small margin stops rounding in the summed steps from adding a frame: one second
		// gives 30 frames, not 31. Zero seconds gives none.
		for (float t = 0f; t < seconds - 1e-4f; t += FRAME)
		{
			Engine.Frame(FRAME);
		}
	}

	// Taps the active button of that name on the menu on top
	static bool Tap(NMenuManager manager, string name)
	{
		if (manager.CurrentMenu == null)
		{
			return false;
		}
		// Buttons of both kinds are looked up by object name; the first tk2dUIItem match wins
		// before any ButtonEventHandler is tried.
		foreach (tk2dUIItem item in manager.CurrentMenu.GetComponentsInChildren<tk2dUIItem>())
		{
			if (item.name == name)
			{
				item.Tap();
				return true;
			}
		}
		foreach (ButtonEventHandler button in manager.CurrentMenu.GetComponentsInChildren<ButtonEventHandler>())
		{
			if (button.name == name)
			{
				// ButtonEventHandler buttons are pressed by sending OnClick to their object rather
				// than through Tap.
				button.gameObject.SendMessage("OnClick");
				return true;
			}
		}
		return false;
	}

	static void Print(NMenuManager manager)
	{
		IMenu top = manager.CurrentMenu;
		Console.WriteLine("Menu: " + (top == null ? "none" : top.GetType().Name + " (" + top.name + ")"));
		if (top != null)
		{
			foreach (tk2dTextMesh text in top.GetComponentsInChildren<tk2dTextMesh>())
			{
				if (!string.IsNullOrEmpty(text.text))
				{
					Console.WriteLine("  " + text.name + ": " + text.text);
				}
			}
			foreach (UILabel label in top.GetComponentsInChildren<UILabel>())
			{
				if (!string.IsNullOrEmpty(label.text))
				{
					Console.WriteLine("  " + label.name + ": " + label.text);
				}
			}
			// All button names go on one line in brackets, closed by the WriteLine after the loop.
			foreach (tk2dUIItem item in top.GetComponentsInChildren<tk2dUIItem>())
			{
				Console.Write("  [" + item.name + "]");
			}
			Console.WriteLine();
		}
		if (AVMsgBox.IsShowingDialog())
		{
			Console.WriteLine("Dialog: " + AVMsgBox.Title + " / " + AVMsgBox.Message);
		}
		Console.WriteLine("Coins: " + GameData.CoinsToSpend + "  Gems: " + GameData.GemsToSpend);
	}
}
