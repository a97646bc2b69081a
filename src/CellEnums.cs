/*
 * Enumerations for track cells: direction, piece type, theme and sub-theme, plus tile flip and
 * rotation flags. All of them except the flags take implicit ordinals counting up from zero.
 */
using UnityEngine;

public enum enCellDir
{
	North,
	East,
	West,
	South,
	NorthSouth,
	EastWest,
	None
}

public enum enCellType
{
	StartTile, Run, Hill_Down, Mega_Ramp, Mega_Ramp_Start, Half_Pipe, Half_Pipe_End, AreaTransition, Small_Bridge, Tunnel_Start, Tunnel, Bridge, 
	Bridge_Left_Lane, Bridge_Right_Lane, Bridge_Middle_Lane, Bridge_Two_Lane, Broken_Bridge, Broken_Bridge_Center, Broken_Bridge_Left, Broken_Bridge_Right,
	RoadBridge, Park_Gate, Park_Underpass_End, Underpass_Start, City_Underpass_End, Underpass_Tile, City_Bridge_Start, City_Bridge_End, TutorialEnd
};

public enum enCellTheme
{
	NewYork
}

public enum enCellSubTheme
{
	None,
	City,
	Park,
	Tutorial
}

[System.Flags]
public enum tk2dTileFlags
{
	None = 0,
	/// <summary>
	/// Each flag is a single bit (24, 25 and 26), so they combine with bitwise OR.
	/// </summary>
	FlipX = 16777216,
	FlipY = 33554432,
	Rot90 = 67108864,
}
