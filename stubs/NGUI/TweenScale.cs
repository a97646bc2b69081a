// Stand-in for the NGUI plug-in: tweens transform.localScale.
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = Lerp(from, to, factor);
	}

	/// <summary>
	/// With a zero duration, NGUI applies the scale at once, while this stub only applies it on the
	/// next Update.
	/// </summary>
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tw = Begin<TweenScale>(go, duration);
		tw.from = go.transform.localScale;
		tw.to = scale;
		return tw;
	}
}
