// TouchController.cs
using UnityEngine;

/// <summary>
/// Handler signatures for touch events; each takes the sender and either a Touch or, for swipes, a
/// Swipe.SwipeDirection.
/// </summary>
public delegate void TouchBeginEventHandler(object sender, Touch t);
public delegate void TouchMovedEventHandler(object sender, Touch t);
public delegate void TouchEndedEventHandler(object sender, Touch t);
public delegate void TouchSwipeEventHandler(object sender, Swipe.SwipeDirection s);
public delegate void TouchTapEventHandler(object sender, Touch t);
public delegate void TouchDoubleTapEventHandler(object sender, Touch t);
