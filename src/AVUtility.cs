using UnityEngine;

public static class AVUtility
{
	/// <summary>
	/// The point at t (0 to 1) on the cubic Bezier curve of the first four nodes.
	/// </summary>
	public static Vector3 Bezier(Vector3[] nodes, float t)
	{
		float u = 1f - t;
		return nodes[0] * (u * u * u)
			+ nodes[1] * (3f * u * u * t)
			+ nodes[2] * (3f * u * t * t)
			+ nodes[3] * (t * t * t);
	}

	/// <summary>
	/// Tweens the object's local position to localPosition over time seconds, easing in and out.
	/// </summary>
	public static void TweenPositionEaseInOut(GameObject go, float time, Vector3 localPosition)
	{
		TweenPosition.Begin(go, time, localPosition).method = UITweener.Method.EaseInOut;
	}
}
