/*
 * Holds the static prefab tables for the New York and park track sets, along with the park's
 * section state. Each Initialize creates BMXEnvironmentAssetData entries, which register
 * themselves with BMXEnvironmentManager. The manager's Initialise calls both once, and their
 * ObjectData values become non-null only after LoadEnvironment loads the NewYork theme. Every
 * entry in both sets is tagged NewYork, so loading that theme loads both sets together.
 * BMXEnvironmentHelper reads the fields and arrays directly, while Park.GetStraight runs a
 * two-field state machine that spreads each section change over successive calls.
 */
using UnityEngine;

public static class BMXEnvironmentSet
{
    /// <summary>
    /// City set: the helper uses the single entries directly and picks random tiles from the arrays
    /// below.
    /// </summary>
    public static class New_York
    {
        public static BMXEnvironmentAssetData StartTile;
        public static BMXEnvironmentAssetData StartTileFirst;
        public static BMXEnvironmentAssetData Straight1;
        public static BMXEnvironmentAssetData Straight2;
        public static BMXEnvironmentAssetData Straight3;
        public static BMXEnvironmentAssetData StraightCross;
        public static BMXEnvironmentAssetData GliderStraight1;
        public static BMXEnvironmentAssetData GliderStraight2;
        public static BMXEnvironmentAssetData GliderStraight3;
        
        public static BMXEnvironmentAssetData Hill1;

        public static BMXEnvironmentAssetData MegaRamp1;
        public static BMXEnvironmentAssetData MegaRampStart1;

        public static BMXEnvironmentAssetData HalfPipe1;
        public static BMXEnvironmentAssetData HalfPipeEnd1;

        public static BMXEnvironmentAssetData Bridge;
        public static BMXEnvironmentAssetData LeftBridge;
        public static BMXEnvironmentAssetData MiddleBridge;
        public static BMXEnvironmentAssetData RightBridge;
        public static BMXEnvironmentAssetData DoubleBridge;

        public static BMXEnvironmentAssetData TunnelStart;
        public static BMXEnvironmentAssetData TunnelSection;

        public static BMXEnvironmentAssetData RoadBridge;
        public static BMXEnvironmentAssetData BrokenBridge;
        public static BMXEnvironmentAssetData BrokenBridgeCenter;
        public static BMXEnvironmentAssetData BrokenBridgeRight;
        public static BMXEnvironmentAssetData BrokenBridgeLeft;
        public static BMXEnvironmentAssetData CityBridgeStart;
        public static BMXEnvironmentAssetData CityBridgeEnd;

        public static BMXEnvironmentAssetData CityUnderPassStart;
        public static BMXEnvironmentAssetData CityUnderpassEnd;
        public static BMXEnvironmentAssetData CityUnderpassTile;

        public static BMXEnvironmentAssetData ParkGate;

        /// <summary>
        /// These arrays stay null until Initialize runs, so indexing them earlier throws.
        /// </summary>
        public static BMXEnvironmentAssetData[] StraightTiles;
        public static BMXEnvironmentAssetData[] HillTiles;
        public static BMXEnvironmentAssetData[] TunnelSections;
        public static BMXEnvironmentAssetData[] MegaRampTiles;
        public static BMXEnvironmentAssetData[] MegaRampStartTiles;
        public static BMXEnvironmentAssetData[] GliderTiles;

        /// <summary>
        /// Each call constructs fresh entries, and List.Contains uses reference equality for this
        /// class, so a second call would add a second set of entries to the manager's list. The
        /// manager's Initialise flag keeps it to one call.
        /// </summary>
        public static void Initialize()
        {
            StartTile       = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Start");
            StartTileFirst  = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Start");
           
            // The four straight variants, the three glider straights and RoadBridge all share the
            // hills path, so random picks among them load the same resource.
            Straight1       = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Hills");
            Straight2       = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Hills");
            Straight3       = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Hills");
            StraightCross   = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Hills");

            // Each bridge lane layout has its own path, matched to cell types in GetBridge.
            Bridge          = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Bridge");
            LeftBridge      = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Bridge_1Left");
            MiddleBridge    = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Bridge_1Middle");
            RightBridge     = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Bridge_1Right");
            DoubleBridge    = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Bridge_2Lane");
            
            GliderStraight1 = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Hills");
            GliderStraight2 = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Hills");
            GliderStraight3 = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Hills");

            Hill1           = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Slope");

            MegaRamp1       = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Ramp");
            MegaRampStart1  = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Ramp_Start");

            TunnelStart     = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Hills2Tunnel");

            TunnelSection   = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Tunnel");

            RoadBridge      = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Hills");

            BrokenBridge = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Broke_Bridge");
            BrokenBridgeLeft = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Broke_Bridge_Left");
            BrokenBridgeRight = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Broke_Bridge_Right");
            BrokenBridgeCenter = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Broke_Bridge_Centre");
            
            CityBridgeStart = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Hills2Sea");
            CityBridgeEnd   = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Sea2Hills");

            CityUnderPassStart = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Underpass_HillsStart");
            CityUnderpassEnd = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Underpass_HillsEnd");
            CityUnderpassTile = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Underpass");


            ParkGate          = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Hills2Beach");

            // The arrays copy the field references at this point, so they must be built after the
            // fields are assigned; built earlier, they would hold nulls.
            TunnelSections = new BMXEnvironmentAssetData[]
            {
                TunnelSection,
            };

            StraightTiles = new BMXEnvironmentAssetData[]
            {
                Straight1,
                Straight2,
                Straight3,
                StraightCross,
            };

            HillTiles = new BMXEnvironmentAssetData[]
            {
                Hill1,
            };

            MegaRampTiles = new BMXEnvironmentAssetData[]
            {
                MegaRamp1,
            };

            MegaRampStartTiles = new BMXEnvironmentAssetData[]
            {
                MegaRampStart1,
            };

            GliderTiles = new BMXEnvironmentAssetData[]
            {
                GliderStraight1,
                GliderStraight2,
                GliderStraight3,
            };
        }

        /// <summary>
        /// Maps a bridge cell type to its lane variant. Any type not listed, including non-bridge
        /// types, falls back to the full Bridge entry.
        /// </summary>
        public static BMXEnvironmentAssetData GetBridge(enCellType type)
        {
            switch(type)
            {
                case enCellType.Bridge:
                    return Bridge;
                case enCellType.Bridge_Left_Lane:
                    return LeftBridge;
                case enCellType.Bridge_Middle_Lane:
                    return MiddleBridge;
                case enCellType.Bridge_Right_Lane:
                    return RightBridge;
                case enCellType.Bridge_Two_Lane:
                    return DoubleBridge;
                default:
                    return Bridge;
            }
        }

        public static BMXEnvironmentAssetData GetGate()
        {
            return ParkGate;
        }
    }

    /// <summary>
    /// Park set: its tiles plus a small state machine over ParkSection that GetStraight updates and
    /// GetSmallBridge reads. The state is static, so all callers share it.
    /// </summary>
    public static class Park
    {
        public static BMXEnvironmentAssetData Grass1;
        public static BMXEnvironmentAssetData Grass1Bridge;
        public static BMXEnvironmentAssetData Pavement1;
        public static BMXEnvironmentAssetData Pavement1Bridge;

        public static BMXEnvironmentAssetData GrassToPavement;
        public static BMXEnvironmentAssetData PavementToGrass;

        public static BMXEnvironmentAssetData LakeStart;
        public static BMXEnvironmentAssetData LakeTile;
        public static BMXEnvironmentAssetData LakeEnd;

        public static BMXEnvironmentAssetData TunnelStart;
        public static BMXEnvironmentAssetData TunnelSection;

        public static BMXEnvironmentAssetData ParkGateGrass;

        public static BMXEnvironmentAssetData ParkUnderpassStart;
        public static BMXEnvironmentAssetData ParkUnderpassEnd;
        public static BMXEnvironmentAssetData ParkUnderpassSection;

        public static BMXEnvironmentAssetData[] GrassTiles;
        public static BMXEnvironmentAssetData[] PavementTiles;
        public static BMXEnvironmentAssetData[] LakeTiles;
        public static BMXEnvironmentAssetData[] TunnelSections;

        /// <summary>
        /// Enum.GetValues returns these in value order, so a roll of 0, 1 or 2 picks Grass,
        /// Pavement or Lake.
        /// </summary>
        public enum ParkSection
        {
            Grass,
            Pavement,
            Lake,
        }

        /// <summary>
        /// current is the section being laid and previous lags it by one call; a mismatch marks a
        /// change the next call still has to complete.
        /// </summary>
        public static ParkSection currentParkSection = ParkSection.Grass;
        public static ParkSection previousParkSection = ParkSection.Grass;

        /// <summary>
        /// All park entries are tagged NewYork, so they load and unload with the city set. The
        /// grass, pavement and transition entries all share one beach path.
        /// </summary>
        public static void Initialize()
        {
            GrassToPavement = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Beach");
            PavementToGrass = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Beach");

            Grass1 = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Beach");
            Grass1Bridge = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Beach");
            Pavement1 = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Beach");
            Pavement1Bridge = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Beach");

            LakeStart = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Beach2Sea");
            LakeTile = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Sea");
            LakeEnd = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Sea2Beach");

            TunnelStart = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Hills2Tunnel");
            TunnelSection = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Tunnel");

            ParkGateGrass = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Beach2Hills");

            ParkUnderpassStart = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Underpass_BeachStart");
            ParkUnderpassEnd = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Underpass_BeachEnd");
            ParkUnderpassSection = new BMXEnvironmentAssetData(enCellTheme.NewYork, "Env/SkateTiles/Tile_Grass_Underpass");

            TunnelSections = new BMXEnvironmentAssetData[]
            {
                TunnelSection,
            };

            GrassTiles = new BMXEnvironmentAssetData[]
            {
                Grass1
            };

            PavementTiles = new BMXEnvironmentAssetData[]
            {
                Pavement1
            };

            LakeTiles = new BMXEnvironmentAssetData[]
            {
                LakeTile
            };
        }

        public static BMXEnvironmentAssetData GetGate()
        {
            return ParkGateGrass;
        }

        /// <summary>
        /// Returns the next park straight and advances the section state. When previous equals
        /// current, a new section is rolled; a change returns a transition or the old section's
        /// tile, and the next call, with previous still behind, returns the first tile of the new
        /// section. Example from Grass/Grass: a roll of Lake returns a grass tile and leaves
        /// previous Grass and current Lake. The next call with nextIsStraight true sets previous to
        /// Lake and returns LakeStart, and later calls roll again and keep lake tiles while
        /// nextIsStraight stays true.
        /// </summary>
        public static BMXEnvironmentAssetData GetStraight(bool nextIsStraight)
        {
            // Change of direction.
            if (previousParkSection == currentParkSection)
            {
                // Each of the three sections is equally likely, including staying in the current
                // one.
                System.Array enumValues = System.Enum.GetValues(typeof(ParkSection));
                ParkSection randomTerrain = (ParkSection)enumValues.GetValue(UnityEngine.Random.Range(0, enumValues.Length));
                
                // previous already equals current here, so it stays at the old section while
                // current takes the roll.
                previousParkSection = currentParkSection;
                currentParkSection = randomTerrain;
               
                if (currentParkSection != previousParkSection)
                {
                    // Every case below returns, so this branch never reaches the grass fallback at
                    // the end.
                    switch (previousParkSection)
                    {
                        // Last section was GRASS.
                        case ParkSection.Grass:

                            // Grass to Lake has no transition piece, so a grass tile is placed
                            // first. The next call then returns LakeStart if that cell is
                            // straight, or drops back to grass if not.
                            if (currentParkSection == ParkSection.Pavement)
                            {
                                return GrassToPavement;
                            }
                            else
                            {
                                return GrassTiles[UnityEngine.Random.Range(0, GrassTiles.Length)];
                            }

                        // Last section was LAKE.
                        case ParkSection.Lake:
                            // Leaving a lake always ends with LakeEnd, whichever section comes
                            // next.
                            return LakeEnd;

                        // Last section was PAVEMENT.
                        case ParkSection.Pavement:

                            // Pavement to Lake likewise places a pavement tile before the lake
                            // begins.
                            if (currentParkSection == ParkSection.Grass)
                            {
                                return PavementToGrass;
                            }
                            else
                            {
                                return PavementTiles[UnityEngine.Random.Range(0, PavementTiles.Length)];
                            }
                    }
                }
                else
                {
                    // The roll kept the same section, so a tile of that section is returned with
                    // no transition.
                    switch (currentParkSection)
                    {
                        // Last section was GRASS.
                        case ParkSection.Grass:
                            return GrassTiles[UnityEngine.Random.Range(0, GrassTiles.Length)];

                        // Last section was LAKE.
                        case ParkSection.Lake:

                            // A lake continues only while the next cell is straight. Otherwise
                            // LakeEnd closes it and the section is forced to Pavement, so the next
                            // call sees previous Lake and current Pavement and places a pavement
                            // tile.
                            if (nextIsStraight == true)
                            {
                                return LakeTiles[UnityEngine.Random.Range(0, LakeTiles.Length)];
                            }
                            else
                            {
                                currentParkSection = ParkSection.Pavement;
                                return LakeEnd;
                            }

                        // Last section was PAVEMENT.
                        case ParkSection.Pavement:
                            return PavementTiles[UnityEngine.Random.Range(0, PavementTiles.Length)];
                    }
                }
            }
            else
            {
                // Catch-up call after a change: previous is synced, so the following call rolls
                // again, and the first tile of the new section is placed now.
                previousParkSection = currentParkSection;

                switch (currentParkSection)
                {
                    // Last section was GRASS.
                    case ParkSection.Grass:
                        return GrassTiles[UnityEngine.Random.Range(0, GrassTiles.Length)];

                    // Last section was LAKE.
                    case ParkSection.Lake:

                        // Without a straight next cell the switch breaks out and the lake is
                        // abandoned before LakeStart is placed.
                        if (nextIsStraight == true)
                        {
                            return LakeStart;
                        }

                        break;

                    // Last section was PAVEMENT.
                    case ParkSection.Pavement:
                        return PavementTiles[UnityEngine.Random.Range(0, PavementTiles.Length)];
                }
            }

            // Reached when a lake cannot start because the next cell is not straight; the section
            // falls back to Grass and a grass tile is placed.
            currentParkSection = ParkSection.Grass;
            return GrassTiles[UnityEngine.Random.Range(0, GrassTiles.Length)];
        }


        /// <summary>
        /// Picks a bridge by previousParkSection rather than current: Pavement gets the pavement
        /// bridge, while Grass and Lake get the grass bridge. It leaves the section state
        /// unchanged.
        /// </summary>
        public static BMXEnvironmentAssetData GetSmallBridge()
        {
            switch(previousParkSection)
            {
                // Last section was GRASS.
                case ParkSection.Grass:
                    return Grass1Bridge;

                // Last section was LAKE.
                case ParkSection.Lake:
                    return Grass1Bridge;

                // Last section was PAVEMENT.
                case ParkSection.Pavement:
                    return Pavement1Bridge;
            }

            // Reached only for a value outside the three enum members; it gives every path a
            // return value.
            return Grass1Bridge;
        }
    }
}
