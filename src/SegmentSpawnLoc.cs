/*
 * Location categories for spawning segments, covering areas, glider, boost, transitions and
 * tutorial.
 */
using UnityEngine;

public enum SegmentSpawnLoc
{
	Anywhere , City , Park , Glider , Glider2, Boost, GliderOrBoost, TransitionFromCity, TransitionFromPark, TransitionGeneric, GliderStart, Tutorial
}
