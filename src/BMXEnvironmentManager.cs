using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lazily created singleton that owns every BMXEnvironmentAssetData; entries add themselves to
/// AssetData in their constructor.
/// </summary>
public class BMXEnvironmentManager
{
	// Fields
	public List<BMXEnvironmentAssetData> AssetData = new List<BMXEnvironmentAssetData>();

	private bool m_HasLoadedTheme = false;
	/// <summary>
	/// Guards Initialise. Each set's Initialize creates new entries, and a second run would add all
	/// of them to AssetData again.
	/// </summary>
	private bool m_HasInitialised = false;
	private enCellTheme m_CurrentTheme;
	
	private static BMXEnvironmentManager _Instance;
	public static BMXEnvironmentManager Instance
	{
		get
		{
			if(_Instance == null)
				_Instance = new BMXEnvironmentManager();
			
			return _Instance;
		}
	}
	
	// Methods
	public void Initialise()
	{
		// We only want to initialise once.
		if(m_HasInitialised)
			return;

		// Initialize the assets.
		BMXEnvironmentSet.New_York.Initialize();
		BMXEnvironmentSet.Park.Initialize();

		m_HasInitialised = true;
	}
		
	/// <summary>
	/// Needs Initialise first, since only entries already in AssetData are loaded. All set entries
	/// are tagged NewYork, so that theme loads the city and park tiles together.
	/// </summary>
	public void LoadEnvironment(enCellTheme theme)
	{
		// Don't reload the same theme.
		if(m_HasLoadedTheme && m_CurrentTheme == theme)
			return;
		
		// If we have loaded another theme, unload it.
		if(m_HasLoadedTheme)
			UnloadEnvironment(m_CurrentTheme);
		
		// Update our theme
		m_HasLoadedTheme = true;
		m_CurrentTheme = theme;
		
		// Load any asset of the desired type.
		for(int i = 0; i < this.AssetData.Count; i++)
		{
			if(this.AssetData[i].Theme == theme)
				this.AssetData[i].Load();
		}
	}
	
	public void UnloadEnvironment(enCellTheme theme)
	{
		// Cleared whatever theme is passed, so a later LoadEnvironment loads again even for the
		// same theme.
		m_HasLoadedTheme = false;
		
		// Unload any asset of the desired type.
        for (int i = 0; i < this.AssetData.Count; i++)
		{
			if(this.AssetData[i].Theme == theme)
				this.AssetData[i].Unload();
		}
		
		// Unload the assets!
		Resources.UnloadUnusedAssets();
	}
}
