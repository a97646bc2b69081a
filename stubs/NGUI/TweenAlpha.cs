// Stand-in for the NGUI plug-in: tweens the alpha of the UIWidget on the same object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	private float mValue = 1f;

	// The widget's color alpha, or a kept value when the object has no widget.
	public float value
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color.a : mValue; }
		set
		{
			mValue = value;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) { Color c = w.color; c.a = value; w.color = c; }
		}
	}

	protected override void OnUpdate(float factor)
	{
		value = Lerp(from, to, factor);
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tw = Begin<TweenAlpha>(go, duration);
		tw.from = tw.value;
		tw.to = alpha;
		return tw;
	}
}
