using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Caches one asset entry per rider or bike prefab path. Costumes only change unlock keys in
/// CharacterData, so every costume shares its rider's prefab; bikes have no costume data at all.
/// </summary>
public class BMXCharaceBikeManager : MonoBehaviour
{
	Dictionary<string, BMXCharacterAssetData> m_Assets = new Dictionary<string, BMXCharacterAssetData>();

	public BMXCharacterAssetData GetCharacter(int id, int costume)
	{
		return GetAsset("Characters/" + CharacterData.GetDataForID(id).PrefabName);
	}

	public BMXCharacterAssetData GetBike(int id, int costume)
	{
		return GetAsset("Bikes/" + HoverboardData.GetDataForID(id).PrefabName);
	}

	/// <summary>
	/// Drops the cache; the next Get hands out fresh, unloaded entries. Copies already made stay.
	/// </summary>
	public void ClearCharacters()
	{
		m_Assets.Clear();
	}

	BMXCharacterAssetData GetAsset(string path)
	{
		BMXCharacterAssetData asset;
		if (!m_Assets.TryGetValue(path, out asset))
		{
			asset = new BMXCharacterAssetData(path);
			m_Assets.Add(path, asset);
		}
		return asset;
	}
}
