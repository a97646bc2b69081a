// Stand-in for the tk2d UI plug-in: the scrolling list area.
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
	// Scroll position, 0 = top, 1 = end.
	public float Value;

	public void SetScrollPercentWithoutEvent(float percent)
	{
		Value = System.Math.Clamp(percent, 0f, 1f);
	}
}
