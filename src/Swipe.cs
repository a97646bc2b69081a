/*
 * Holds the data for one swipe gesture: start and end positions, their times, and the direction
 * names.
 */
using UnityEngine;

// Swipe
public class Swipe
{
	public const float minSwipeDistance = 0.10f;
	
	// Swipe Outcomes
	public enum SwipeDirection
	{
		Up,
		Down,
		Left,
		Right,
        None,
	}
	
	public Vector3 swipeStart;
    public Vector3 swipeEnd;
	public float swipeStartTime;
    public float swipeEndTime;
}
