// Stand-in for the NGUI plug-in: tweens the color of the UIWidget on the same object.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;
	private Color mValue = Color.white;

	// The widget's color, or a kept value when the object has no widget.
	public Color value
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : mValue; }
		set { mValue = value; UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
	}

	protected override void OnUpdate(float factor)
	{
		value = new Color(Lerp(from.r, to.r, factor), Lerp(from.g, to.g, factor), Lerp(from.b, to.b, factor), Lerp(from.a, to.a, factor));
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tw = Begin<TweenColor>(go, duration);
		tw.from = tw.value;
		tw.to = color;
		return tw;
	}
}
