using UnityEngine;

/// <summary>
/// A rider or bike prefab in Resources, loaded on demand. Unlike BMXEnvironmentAssetData it does
/// not register with BMXEnvironmentManager, so theme loads and unloads leave it alone.
/// </summary>
public class BMXCharacterAssetData
{
	public string Path;
	private GameObject _ObjectData;

	public BMXCharacterAssetData(string path)
	{
		this.Path = path;
	}

	// Null until Load succeeds.
	public GameObject ObjectData
	{
		get { return _ObjectData; }
	}

	public bool IsLoaded()
	{
		return _ObjectData != null;
	}

	public void Load()
	{
		_ObjectData = Resources.Load(this.Path, typeof(GameObject)) as GameObject;

		if(_ObjectData == null)
			Debug.LogError("BMXCharacterAssetData.Load: Issue loading GameObject from path: " + Path);
	}
}
