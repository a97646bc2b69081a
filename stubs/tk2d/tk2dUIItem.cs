// Stand-in for the tk2d UI plug-in: the tap-able item.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnDown;
	public event Action OnClick;

	// Host: a full tap, press then click (no active/enabled check).
	public void Tap()
	{
		if (OnDown != null) OnDown();
		if (OnClick != null) OnClick();
	}
}
