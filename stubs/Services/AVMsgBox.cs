// Stand-in for the native message box: one dialog at a time, answered by the host through Answer.
using System;
using UnityEngine;

public enum AVMsgBoxType { OK, YES_NO }

public enum AVMsgBoxResponse { YES, NO, OK }

public static class AVMsgBox
{
	private static bool sShowing;
	private static Action<AVMsgBoxResponse> sCallback;

	// Title, message and type of the open dialog (null/OK when none).
	public static string Title;
	public static string Message;
	public static AVMsgBoxType Type;

	static AVMsgBox() { Engine.OnClear += Reset; }

	private static void Reset()
	{
		sShowing = false;
		sCallback = null;
		Title = null;
		Message = null;
		Type = AVMsgBoxType.OK;
	}

	public static bool IsShowingDialog()
	{
		return sShowing;
	}

	// Ignored while another dialog is open.
	public static void Show(string title, string message, AVMsgBoxType type, Action<AVMsgBoxResponse> callback)
	{
		if (sShowing) return;
		Console.WriteLine("Dialog: " + title + " - " + message);
		sShowing = true;
		Title = title;
		Message = message;
		Type = type;
		sCallback = callback;
	}

	// Host: closes the open dialog, then calls its callback with r.
	public static void Answer(AVMsgBoxResponse r)
	{
		if (!sShowing) return;
		Action<AVMsgBoxResponse> cb = sCallback;
		Reset();
		if (cb != null) cb(r);
	}
}
