// Stand-in for the NGUI plug-in: tweens transform.localPosition.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = Lerp(from, to, factor);
	}

	/// <summary>
	/// With a zero duration, NGUI places the object at pos at once, while this stub only gets there
	/// on the next Update.
	/// </summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tw = Begin<TweenPosition>(go, duration);
		tw.from = go.transform.localPosition;
		tw.to = pos;
		return tw;
	}
}
