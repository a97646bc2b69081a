// Stand-in for the NGUI plug-in: base of the tweens (factor 0..1 over duration seconds).
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

	public Method method = Method.Linear;
	public float duration = 1f;

	private float mFactor;
	private bool mForward = true;

	// Raw (un-eased) progress, 0..1.
	public float tweenFactor { get { return mFactor; } }

	// Back to the start: factor 0, start value applied.
	public void Reset()
	{
		mFactor = 0f;
		OnUpdate(0f);
	}

	// Enables and runs forward (to 1) or backward (to 0); a finished run starts over from its far end.
	public void Play(bool forward)
	{
		mForward = forward;
		if (forward && mFactor >= 1f) mFactor = 0f;
		if (!forward && mFactor <= 0f) mFactor = 1f;
		enabled = true;
	}

	// Called by the engine each frame while enabled; public so the reflection finds it from subclasses.
	public void Update()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		mFactor += mForward ? step : -step;
		// A small margin absorbs float drift, so e.g. 3 frames of 0.1 s end a 0.3 s tween.
		if (mForward ? mFactor >= 1f - 1e-5f : mFactor <= 1e-5f)
		{
			mFactor = mForward ? 1f : 0f;
			OnUpdate(mFactor);
			enabled = false;
			return;
		}
		OnUpdate(Ease(mFactor));
	}

	private float Ease(float t)
	{
		switch (method)
		{
			case Method.EaseIn: return 1f - MathF.Sin((1f - t) * MathF.PI * 0.5f);
			case Method.EaseOut: return MathF.Sin(t * MathF.PI * 0.5f);
			case Method.EaseInOut: return t - MathF.Sin(2f * MathF.PI * t) / (2f * MathF.PI);
			default: return t;
		}
	}

	protected abstract void OnUpdate(float factor);

	// Exact at both ends.
	protected static float Lerp(float a, float b, float f)
	{
		return a * (1f - f) + b * f;
	}

	protected static Vector3 Lerp(Vector3 a, Vector3 b, float f)
	{
		return new Vector3(Lerp(a.x, b.x, f), Lerp(a.y, b.y, f), Lerp(a.z, b.z, f));
	}

	// Shared part of Begin: find or add the tween, restart it forward from factor 0 and enable it.
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
	{
		T tw = go.GetComponent<T>();
		if (tw == null) tw = go.AddComponent<T>();
		tw.duration = duration;
		tw.mFactor = 0f;
		tw.mForward = true;
		tw.enabled = true;
		return tw;
	}
}
