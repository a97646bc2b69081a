/*
 * A central table of asset path strings for environment tiles, grouped by theme: a grass skate
 * set, New York city pieces, and park pieces with their transitions. Every path is relative, uses
 * forward slashes and has no file extension. Because the members are const, their strings are
 * copied at compile time into the code that reads them, so callers see a changed path only after
 * rebuilding.
 */
using UnityEngine;

public static class ResourcePaths {
	/// <summary>
	/// The nested static class makes paths read as ResourcePaths.EnvPrefabs.Name; it holds only
	/// constants and no state.
	/// </summary>
	public static class EnvPrefabs {
							/// <summary>
							/// Skate tiles share the Env/SkateTiles folder and a Tile_Grass_
							/// prefix, and most constant names match the file suffix, so
							/// Skate_Beach2Flat gives Tile_Grass_Beach2Flat.
							/// </summary>
							public const string Skate_Beach						= "Env/SkateTiles/Tile_Grass_Beach";
							public const string Skate_Beach2Flat				= "Env/SkateTiles/Tile_Grass_Beach2Flat";
							public const string Skate_Beach2Hills				= "Env/SkateTiles/Tile_Grass_Beach2Hills";
							public const string Skate_Beach2Sea					= "Env/SkateTiles/Tile_Grass_Beach2Sea";
							public const string Skate_Bridge					= "Env/SkateTiles/Tile_Grass_Bridge";
							/// <summary>
							/// Single-lane bridge variants end in _1Left, _1Middle and _1Right,
							/// while the two-lane piece uses _2Lane.
							/// </summary>
							public const string Skate_BridgeLeft				= "Env/SkateTiles/Tile_Grass_Bridge_1Left";
							public const string Skate_BridgeMiddle				= "Env/SkateTiles/Tile_Grass_Bridge_1Middle";
							public const string Skate_BridgeRight				= "Env/SkateTiles/Tile_Grass_Bridge_1Right";
							public const string Skate_Bridge2Lane				= "Env/SkateTiles/Tile_Grass_Bridge_2Lane";
							/// <summary>
							/// The skate broken-bridge centre file is spelled Centre, while its
							/// constant and the New York file use Center, so a search by one
							/// spelling misses the other.
							/// </summary>
							public const string Skate_BrokeBridge				= "Env/SkateTiles/Tile_Grass_Broke_Bridge";
							public const string Skate_BrokeBridgeCenter			= "Env/SkateTiles/Tile_Grass_Broke_Bridge_Centre";
							public const string Skate_BrokeBridgeLeft			= "Env/SkateTiles/Tile_Grass_Broke_Bridge_Left";
							public const string Skate_BrokeBridgeRight			= "Env/SkateTiles/Tile_Grass_Broke_Bridge_Right";
							public const string Skate_Flat						= "Env/SkateTiles/Tile_Grass_Flat";
							public const string Skate_Flat2Hills				= "Env/SkateTiles/Tile_Grass_Flat2Hills";
							public const string Skate_Flat2Sea					= "Env/SkateTiles/Tile_Grass_Flat2Sea";
							public const string Skate_Hills						= "Env/SkateTiles/Tile_Grass_Hills";
							public const string Skate_Hills2Beach				= "Env/SkateTiles/Tile_Grass_Hills2Beach";
							public const string Skate_Hills2Flat				= "Env/SkateTiles/Tile_Grass_Hills2Flat";
							public const string Skate_Hills2Sea					= "Env/SkateTiles/Tile_Grass_Hills2Sea";
							public const string Skate_Hills2Tunnel				= "Env/SkateTiles/Tile_Grass_Hills2Tunnel";
							public const string Skate_Sea						= "Env/SkateTiles/Tile_Grass_Sea";
							public const string Skate_Sea2Beach					= "Env/SkateTiles/Tile_Grass_Sea2Beach";
							public const string Skate_Sea2Flat					= "Env/SkateTiles/Tile_Grass_Sea2Flat";
							public const string Skate_Sea2Hills					= "Env/SkateTiles/Tile_Grass_Sea2Hills";
							public const string Skate_Tunnel					= "Env/SkateTiles/Tile_Grass_Tunnel";
							public const string Skate_Tunnel2Hills				= "Env/SkateTiles/Tile_Grass_Tunnel2Hills";
							public const string Skate_Underpass					= "Env/SkateTiles/Tile_Grass_Underpass";
							public const string Skate_UnderpassBeachEnd			= "Env/SkateTiles/Tile_Grass_Underpass_BeachEnd";
							public const string Skate_UnderpassBeachStart		= "Env/SkateTiles/Tile_Grass_Underpass_BeachStart";
							public const string Skate_UnderpassHillsEnd			= "Env/SkateTiles/Tile_Grass_Underpass_HillsEnd";
							public const string Skate_UnderpassHillsStart		= "Env/SkateTiles/Tile_Grass_Underpass_HillsStart";
							/// <summary>
							/// Here constant names differ from file names: Mega_Hill points to
							/// Tile_Grass_Slope and Mega_Start points to Tile_Grass_Ramp_Start.
							/// </summary>
							public const string Skate_Mega_Hill 				= "Env/SkateTiles/Tile_Grass_Slope";
							public const string Skate_Mega_Start 				= "Env/SkateTiles/Tile_Grass_Ramp_Start";
							public const string Skate_Mega_Ramp 				= "Env/SkateTiles/Tile_Grass_Ramp";
							public const string Skate_Start 					= "Env/SkateTiles/Tile_Grass_Start";
							public const string Skate_Flat2Beach 				= "Env/SlateTiles/Tile_GrassFlat2Beach";
	
							/// <summary>
							/// Both New York start tiles sit in Env/Start rather than Env/NewYork,
							/// and the First variant differs only by its _First suffix.
							/// </summary>
							public const string New_York_StartTile				= "Env/Start/BMX_Tile_Start";
					 	  	public const string New_York_StartTileFirst			= "Env/Start/BMX_Tile_Start_First";
					 	  	/// <summary>
					 	  	/// The three straight variants are numbered by suffix, except the
					 	  	/// first, whose file has no _1 even though its glider copy does.
					 	  	/// </summary>
					 	  	public const string New_York_Straight1				= "Env/NewYork/BMX_Tile_Straight";
							public const string New_York_Straight2				= "Env/NewYork/BMX_Tile_Straight_2";
							public const string New_York_Straight3				= "Env/NewYork/BMX_Tile_Straight_3";
							/// <summary>
							/// Each straight has its own _For_Glider asset, so changing one
							/// straight's path does not change its glider counterpart.
							/// </summary>
							public const string New_York_Straight1_For_Glider	= "Env/NewYork/BMX_Tile_Straight_1_For_Glider";
							public const string New_York_Straight2_For_Glider	= "Env/NewYork/BMX_Tile_Straight_2_For_Glider";
							public const string New_York_Straight3_For_Glider	= "Env/NewYork/BMX_Tile_Straight_3_For_Glider";
							public const string New_York_StraightCross			= "Env/NewYork/BMX_Tile_Crossroad";
							/// <summary>
							/// All bridge pieces, including the drawbridge, road bridge and broken
							/// bridges, sit in the NewYork/Bridges subfolder.
							/// </summary>
							public const string New_York_Bridge					= "Env/NewYork/Bridges/BMX_Tile_Bridge";
							public const string New_York_Bridge_Left			= "Env/NewYork/Bridges/BMX_Tile_Bridge_1_Lane_Left";
							public const string New_York_Bridge_Middle			= "Env/NewYork/Bridges/BMX_Tile_Bridge_1_Lane_Middle";
							public const string New_York_Bridge_Right			= "Env/NewYork/Bridges/BMX_Tile_Bridge_1_Lane_Right";
							public const string New_York_Bridge_Double			= "Env/NewYork/Bridges/BMX_Tile_Bridge_2_Lanes";
							public const string New_York_Hill1					= "Env/NewYork/BMX_Tile_Hill";
							public const string New_York_MegaRamp1				= "Env/NewYork/BMX_Tile_Ramp";
							public const string New_York_MegaRampStart1			= "Env/NewYork/BMX_Tile_Ramp_Start";
							public const string New_York_HalfPipe1				= "Env/NewYork/BMX_Tile_Halfpipe";
							public const string New_York_HalfPipeEnd1			= "Env/NewYork/BMX_Tile_HalfpipeEnd";
							/// <summary>
							/// The tunnel start and the tunnel section are separate files in
							/// NewYork/Tunnel, each with a _1 suffix.
							/// </summary>
							public const string New_York_Tunnel_Start			= "Env/NewYork/Tunnel/BMX_Tile_Tunnel_Start_1";
							public const string New_York_Tunnel_Section			= "Env/NewYork/Tunnel/BMX_Tile_Tunnel_1";
							public const string New_York_Drawbridge				= "Env/NewYork/Bridges/BMX_Tile_Drawbridge";
							public const string New_York_RoadBridge				= "Env/NewYork/Bridges/BMX_Tile_Roadbridge";
							public const string New_York_Broken_Bridge			= "Env/NewYork/Bridges/BMX_Tile_Broke_Bridge";
							public const string New_York_Broken_Bridge_Left		= "Env/NewYork/Bridges/BMX_Tile_Broke_Bridge_Left";
							public const string New_York_Broken_Bridge_Right	= "Env/NewYork/Bridges/BMX_Tile_Broke_Bridge_Right";
							public const string New_York_Broken_Bridge_Center	= "Env/NewYork/Bridges/BMX_Tile_Broke_Bridge_Center";
							/// <summary>
							/// The city-to-park gate comes as a plain file and a _Grass file; the
							/// park side has its own Park2City pair further down.
							/// </summary>
							public const string New_York_Park_Gate				= "Env/NewYork/BMX_Tile_City2Park";
							public const string New_York_Park_Gate_Grass		= "Env/NewYork/BMX_Tile_City2Park_Grass";
							/// <summary>
							/// City2Bridge and Bridge2City name the two ends of the road bridge and
							/// are kept as files separate from the road bridge itself.
							/// </summary>
							public const string New_York_Bridge_Start			= "Env/NewYork/Bridges/BMX_Tile_Roadbridge_City2Bridge";
							public const string New_York_Bridge_End				= "Env/NewYork/Bridges/BMX_Tile_Roadbridge_Bridge2City";
							/// <summary>
							/// The underpass start and end are city-specific files, while the
							/// middle section below is a single shared file.
							/// </summary>
							public const string New_York_Underpass_Start		= "Env/NewYork/Underpass/BMX_Tile_Underpass_City_Start";
							public const string New_York_Underpass_End			= "Env/NewYork/Underpass/BMX_Tile_Underpass_City_End";

							public const string New_York_Underpass_Section		= "Env/NewYork/Underpass/BMX_Tile_Underpass";
	
							/// <summary>
							/// Park straights come in grass and pavement forms, each with a _Bridge
							/// variant, which gives four files.
							/// </summary>
							public const string Park_Straight_1					= "Env/Park/Park_Grass";
							public const string Park_Straight_1_Bridge			= "Env/Park/Park_Grass_Bridge";
							public const string Park_Straight_2					= "Env/Park/Park_Pavement";
							public const string Park_Straight_2_Bridge			= "Env/Park/Park_Pavement_Bridge";
							/// <summary>
							/// The lake pieces form a start, straight and end trio in Env/Park.
							/// </summary>
							public const string Park_Lake_Start					= "Env/Park/Park_Lake_Start";
							public const string Park_Lake_Straight				= "Env/Park/Park_Lake_Straight";
							public const string Park_Lake_End					= "Env/Park/Park_Lake_End";	
							/// <summary>
							/// The park tunnel start lives in Env/Park/Tunnel and uses the
							/// BMX_Tile_ prefix, unlike the plain Park_ lake and straight files.
							/// </summary>
							public const string Park_Tunnel_Start				= "Env/Park/Tunnel/BMX_Tile_Park_Tunnel_Start";
							public const string Park_Park_Gate					= "Env/Park/BMX_Tile_Park2City";
							public const string Park_Park_Gate_Grass			= "Env/Park/BMX_Tile_Park_Grass_2_City";
							/// <summary>
							/// The park underpass start and end are park files, but the section
							/// constant below holds the same NewYork string as
							/// New_York_Underpass_Section.
							/// </summary>
							public const string Park_Underpass_Start			= "Env/Park/Underpass/BMX_Tile_Underpass_Park_Start";
							public const string Park_Underpass_End				= "Env/Park/Underpass/BMX_Tile_Underpass_Park_End";
							public const string Park_Underpass_Section			= "Env/NewYork/Underpass/BMX_Tile_Underpass";

							/// <summary>
							/// Grass-to-pavement and pavement-to-grass come as a pair, one file for
							/// each direction between the two park surfaces.
							/// </summary>
							public const string Grass_To_Pavement				= "Env/Park/BMX_Tile_ParkGrass_2_ParkPavement";
							public const string Pavement_To_Grass				= "Env/Park/BMX_Tile_ParkPavement_2_ParkGrass";
	}
}
