/*
 * Maps each kind of track cell to a prefab for the current theme and sub-theme, reading the
 * GameData globals and the tables in BMXEnvironmentSet. Every method returns null unless the theme
 * is NewYork. Otherwise it returns ObjectData of the chosen entry, which is null, with a logged
 * error, if the environment has not been loaded yet. Some methods test for Park and send every
 * other sub-theme to New York tiles; others test for City or None and send every other sub-theme
 * to park tiles. Many park branches call Park.GetStraight, which advances the shared park section
 * state, so the order of calls shapes the track.
 */
using UnityEngine;
using System;

public class BMXEnvironmentHelper
{
	/// <summary>
	/// In the park the tile comes from Park.GetStraight, which also steps the grass, pavement and
	/// lake section state; only a true nextIsStraight lets that call start or continue a lake.
	/// </summary>
	public static GameObject GetRandomStraightTile(stCell cell, bool nextIsStraight)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.Park)
            {
                return BMXEnvironmentSet.Park.GetStraight(nextIsStraight).ObjectData;
            }
            else
            {
                // Random.Range with int bounds excludes the upper bound, so the index runs 0 to 3
                // over the four straight entries. The array must be non-empty, since Range(0, 0)
                // returns 0.
                return BMXEnvironmentSet.New_York.StraightTiles[UnityEngine.Random.Range(0, BMXEnvironmentSet.New_York.StraightTiles.Length)].ObjectData;
            }
        }

        // Themes other than NewYork have no tiles in these methods, so callers receive null.
        return null;
    }

    /// <summary>
    /// Park cells get a bridge matched to the previous park section, without advancing the section
    /// state; any other sub-theme gets a random New York straight tile.
    /// </summary>
    public static GameObject GetSmallBridge(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.Park)
            {
                return BMXEnvironmentSet.Park.GetSmallBridge().ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.New_York.StraightTiles[UnityEngine.Random.Range(0, BMXEnvironmentSet.New_York.StraightTiles.Length)].ObjectData;
            }
        }

        return null;

    }

    /// <summary>
    /// Outside the park the cell type selects the lane variant through New_York.GetBridge. In the
    /// park the bridge becomes a straight from GetStraight(false), which advances the section
    /// state.
    /// </summary>
    public static GameObject GetCityBridge(stCell cell, enCellType type)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.Park)
            {
                return BMXEnvironmentSet.Park.GetStraight(false).ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.New_York.GetBridge(type).ObjectData;
            }
        }

        return null;
    }

    /// <summary>
    /// Outside the park this returns RoadBridge, which Initialize builds from the same hills path
    /// as the plain straights.
    /// </summary>
    public static GameObject GetRoadBridge(stCell cell, enCellType type)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.Park)
            {
                return BMXEnvironmentSet.Park.GetStraight(false).ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.New_York.RoadBridge.ObjectData;
            }
        }

        return null;
    }

    /// <summary>
    /// This method and the next three differ only in which New York broken-bridge entry they
    /// return; in the park each one takes a GetStraight(false) step instead.
    /// </summary>
    public static GameObject GetBrokenBridge(stCell cell, enCellType type)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.Park)
            {
               return BMXEnvironmentSet.Park.GetStraight(false).ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.New_York.BrokenBridge.ObjectData;
            }
        }

        return null;
    }

    public static GameObject GetBrokenBridgeCenter(stCell cell, enCellType type)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.Park)
            {
                return BMXEnvironmentSet.Park.GetStraight(false).ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.New_York.BrokenBridgeCenter.ObjectData;
            }
        }
        return null;
    }

    public static GameObject GetBrokenBridgeRight(stCell cell, enCellType type)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.Park)
            {
                return BMXEnvironmentSet.Park.GetStraight(false).ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.New_York.BrokenBridgeRight.ObjectData;
            }
        }
        return null;
    }

    public static GameObject GetBrokenBridgeLeft(stCell cell, enCellType type)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.Park)
            {
                return BMXEnvironmentSet.Park.GetStraight(false).ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.New_York.BrokenBridgeLeft.ObjectData;
            }
        }
        return null;
    }

    /// <summary>
    /// Each sub-theme has its own TunnelStart entry, though both sets build it from the same
    /// resource path.
    /// </summary>
    public static GameObject GetTunnelStart(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.Park)
            {
                return BMXEnvironmentSet.Park.TunnelStart.ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.New_York.TunnelStart.ObjectData;
            }
        }

        return null;
    }

    /// <summary>
    /// Both TunnelSections arrays hold a single entry, so the random index resolves to 0 either
    /// way.
    /// </summary>
    public static GameObject GetTunnelSection(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.Park)
            {
                 return BMXEnvironmentSet.Park.TunnelSections[UnityEngine.Random.Range(0, BMXEnvironmentSet.Park.TunnelSections.Length)].ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.New_York.TunnelSections[UnityEngine.Random.Range(0, BMXEnvironmentSet.New_York.TunnelSections.Length)].ObjectData;
            }
          
        }

        return null;

    }

    /// <summary>
    /// Park gives ParkGateGrass, and any other sub-theme gives the New York ParkGate entry.
    /// </summary>
    public static GameObject GetParkGate(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.Park)
            {
                return BMXEnvironmentSet.Park.GetGate().ObjectData;
            }
            else
            {
               return BMXEnvironmentSet.New_York.GetGate().ObjectData;
            } 
        }

        return null;
    }

    /// <summary>
    /// This method and the mega ramp, glider and city bridge ones reverse the test: City or None
    /// gets the New York tile, and every other sub-theme, Park included, falls through to a park
    /// straight.
    /// </summary>
    public static GameObject GetRandomHillTile(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.City || GameData.CurrentSubTheme == enCellSubTheme.None)
            {
                return BMXEnvironmentSet.New_York.HillTiles[UnityEngine.Random.Range(0, BMXEnvironmentSet.New_York.HillTiles.Length)].ObjectData;
            }
            else
            {
                // With false, GetStraight never returns LakeStart or a lake tile; a running lake
                // is closed with LakeEnd instead.
                return BMXEnvironmentSet.Park.GetStraight(false).ObjectData;
            }

        }

        return null;
    }

    public static GameObject GetRandomMegaRampTile(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.City || GameData.CurrentSubTheme == enCellSubTheme.None)
            {
                // MegaRampTiles and MegaRampStartTiles each hold one entry, so the index resolves
                // to 0.
                return BMXEnvironmentSet.New_York.MegaRampTiles[UnityEngine.Random.Range(0, BMXEnvironmentSet.New_York.MegaRampTiles.Length)].ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.Park.GetStraight(false).ObjectData;
            }
        }

        return null;
    }

    public static GameObject GetRandomMegaRampStartTile(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.City || GameData.CurrentSubTheme == enCellSubTheme.None)
            {
                return BMXEnvironmentSet.New_York.MegaRampStartTiles[UnityEngine.Random.Range(0, BMXEnvironmentSet.New_York.MegaRampStartTiles.Length)].ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.Park.GetStraight(false).ObjectData;
            }
        }

        return null;
    }

    public static GameObject GetRandomGliderTile(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.City || GameData.CurrentSubTheme == enCellSubTheme.None)
            {
                // The three GliderTiles entries share one resource path, so every index loads the
                // same asset.
                return BMXEnvironmentSet.New_York.GliderTiles[UnityEngine.Random.Range(0, BMXEnvironmentSet.New_York.GliderTiles.Length)].ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.Park.GetStraight(false).ObjectData;
            }
        }

        return null;
    }

    /// <summary>
    /// The start tile ignores the sub-theme. StartTile and StartTileFirst are separate entries
    /// built from one path, so both branches return the same resource.
    /// </summary>
    public static GameObject GetStartTile(bool playedBefore, stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (!playedBefore)
            {
                // Return the first start tile.
                return BMXEnvironmentSet.New_York.StartTile.ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.New_York.StartTileFirst.ObjectData;
            }
        }

        return null;
    }

    /// <summary>
    /// City bridge start and end pieces exist only in the New York set; park sub-themes get a
    /// GetStraight(false) step instead.
    /// </summary>
    public static GameObject GetCityBridgeStart(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.City || GameData.CurrentSubTheme == enCellSubTheme.None)
            {
                return BMXEnvironmentSet.New_York.CityBridgeStart.ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.Park.GetStraight(false).ObjectData;
            }
        }
        return null;
    }

    public static GameObject GetCityBridgeEnd(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.City || GameData.CurrentSubTheme == enCellSubTheme.None)
            {
                return BMXEnvironmentSet.New_York.CityBridgeEnd.ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.Park.GetStraight(false).ObjectData;
            }
        }
        return null;
    }

    /// <summary>
    /// Underpass pieces come from the City entries for City or None, and from the park's own
    /// underpass entries otherwise; both middle sections use the same underpass path.
    /// </summary>
    public static GameObject GetUnderpassSection(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.City || GameData.CurrentSubTheme == enCellSubTheme.None)
            {
                return BMXEnvironmentSet.New_York.CityUnderpassTile.ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.Park.ParkUnderpassSection.ObjectData;
            }
        }
        return null;
    }

    public static GameObject GetUnderpassStart(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.City || GameData.CurrentSubTheme == enCellSubTheme.None)
            {
                return BMXEnvironmentSet.New_York.CityUnderPassStart.ObjectData;
            }
            else
            {
               return BMXEnvironmentSet.Park.ParkUnderpassStart.ObjectData;
            }
        }
        return null;
    }

    /// <summary>
    /// Both branches return CityUnderpassEnd, so the sub-theme has no effect here.
    /// GetParkUnderpassEnd below is the variant that gives the park end piece for non-city
    /// sub-themes.
    /// </summary>
    public static GameObject GetCityUnderpassEnd(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.City || GameData.CurrentSubTheme == enCellSubTheme.None)
            {
                return BMXEnvironmentSet.New_York.CityUnderpassEnd.ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.New_York.CityUnderpassEnd.ObjectData;
            }
        }
        return null;
    }

    public static GameObject GetParkUnderpassEnd(stCell cell)
    {
        if (GameData.CurrentTheme == enCellTheme.NewYork)
        {
            if (GameData.CurrentSubTheme == enCellSubTheme.City || GameData.CurrentSubTheme == enCellSubTheme.None)
            {
                return BMXEnvironmentSet.New_York.CityUnderpassEnd.ObjectData;
            }
            else
            {
                return BMXEnvironmentSet.Park.ParkUnderpassEnd.ObjectData;
            }
        }
        return null;
    }
}
