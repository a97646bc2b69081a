/*
 * Wraps one themed prefab resource path. Each instance registers itself with the environment
 * manager, which calls Load or Unload on every entry of a theme, and ObjectData hands back the
 * cached prefab.
 */
using UnityEngine;
using System;

public class BMXEnvironmentAssetData
{
	// Fields
	public enCellTheme Theme;
	public string Path;
	private GameObject _ObjectData;
	
	public BMXEnvironmentAssetData(enCellTheme theme, string path)
	{
		this.Theme = theme;
		this.Path = path;
		
		// Add ourselves to the manager for unloading later.
		if(!BMXEnvironmentManager.Instance.AssetData.Contains(this))
			BMXEnvironmentManager.Instance.AssetData.Add(this);
	}
	
	public GameObject ObjectData
	{
		get
		{
			if(_ObjectData == null)
				Debug.LogError("BatmanEnvironmentAssetData.ObjectData_get(): Returning a GameObject that hasn't yet been loaded! [" + this.Path + "]");
			
			return _ObjectData;	
		}
	}
						
	public void Load()
	{
		_ObjectData = Resources.Load(this.Path, typeof(GameObject)) as GameObject;
		
		if(_ObjectData == null)
			Debug.LogError("BatmanEnvironmentAssetData.Load: Issue loading GameObject from path: " + Path);
	}
	
	public void Unload()
	{
		// Dropping the reference lets the manager's later Resources.UnloadUnusedAssets call
		// release the prefab.
		_ObjectData = null;
	}
}
