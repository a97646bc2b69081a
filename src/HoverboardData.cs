using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static catalogue of boards; each instance adds itself to BikeDataList on construction.
/// </summary>
public class HoverboardData
{
	public enum SaveType
	{
		Unsecure, BasicScramble
	}
	public static HoverboardData CatBoard;
	
	public static HoverboardData FlameBoard;
	
	public static HoverboardData GraffitiBoard;
	
	/// <summary>
	/// Chooses plain PlayerPrefs or PlayerData's secure integer storage for the unlock flag; all
	/// boards here use BasicScramble.
	/// </summary>
	private SaveType m_SaveType = SaveType.Unsecure;
	
	public static List<HoverboardData> BikeDataList;
	
	// The starting position on the bike bar.
	public int PosOnBar;
	// Is the character usable without purchasing
	public bool IsFree;
	// Is the character special
	public bool IsSpecial;
	// Is the character always unavailable
	public bool IsPermaLocked; 
	
	public bool IsMobileExclusive;
	
	public bool IsMonthlyCollectable;
	
	public bool UseWingRotationOverride;
	
	public bool UsingV2AnimationNames;

	// The price of the character
	public int Price;
	// The name of the character
	public string Name;
	//The name of the associated BMX for this skin
	public string PrefabName;
	// The description of the character
	public string Description; 
	// The unlock key used in storing the players unlock state
	public string UnlockKey; 
	// The resource path used to retrieve the character controller, from the resources folder.
	public string ResourcePath;
	
	public string ResourcePathIdle;
	
	// The character id
	public int CharacterId;
	
	public DateTime CollectableCutoffDate;
	
	public Vector3 BasePositionOffset = Vector3.zero;
	// The instantiated game object for this character, if the character has been used during the game this object will exist in the character factory, 
	// if not then it will be null here, as the game object does not exist yet.
	public GameObject GameObjectData;
	
	[NonSerialized]
	public UISprite UnlockedSprite;

	public static HoverboardData JellyfishBoard;
	
	public static HoverboardData RainbowBoard;
	
	public static HoverboardData SkullBoard;

	public HoverboardData()
	{
		// The list is created lazily because the static constructor builds the boards through this
		// instance constructor.
		if (BikeDataList == null)
		{
			BikeDataList = new List<HoverboardData>();
		}
		if (!BikeDataList.Contains(this))
		{
			BikeDataList.Add(this);
		}
	}

	static HoverboardData()
	{
		FlameBoard = new HoverboardData()
		{
			Price = 325000,
			Name = "Blaze",
			PosOnBar = 5,
			PrefabName = "Leon's Bike",
			Description = "Its a Leon bike!",
			UnlockKey = "BikeEricUnlocked",
			CharacterId = 1,
			m_SaveType = SaveType.BasicScramble
		};
	
	
		// Road King sets no Price, PosOnBar or CharacterId, so all three are 0; it is not marked
		// IsFree, so it counts as unlocked only once its key is stored.
		GraffitiBoard = new HoverboardData()
		{
			Name = "Road King",
			PrefabName = "Max's Bike",
			Description = "Its a boys bike!",
			UnlockKey = "BikeBoyUnlocked",
			m_SaveType = SaveType.BasicScramble
		};
		
		JellyfishBoard = new HoverboardData()
		{
			Price = 30000,
			Name = "Invader",
			PosOnBar = 2,
			PrefabName = "Josh's Bike",
			Description = "Its a Josh bike!",
			UnlockKey = "BikeTrendyUnlocked",
			CharacterId = 3,
			m_SaveType = SaveType.BasicScramble
		};
		RainbowBoard = new HoverboardData()
		{
			Price = 60000,
			Name = "Rainbow",
			PosOnBar = 3,
			PrefabName = "Max's R Bike",
			Description = "Its a boys bike!",
			UnlockKey = "BikeRainbowUnlocked",
			CharacterId = 5,
			m_SaveType = SaveType.BasicScramble
		};
		SkullBoard = new HoverboardData()
		{
			Price = 125000,
			PosOnBar = 4,
			Name = "Skull",
			PrefabName = "sams's Bike",
			Description = "Its a sams bike!",
			UnlockKey = "BikeSamUnlock",
			CharacterId = 4,
			m_SaveType = SaveType.BasicScramble
		};
		
		CatBoard = new HoverboardData()
		{
			Price = 10000,
			Name = "Kitty",
			PosOnBar = 1,
			PrefabName = "Amy's Bike",
			Description = "Its a girls bike!",
			UnlockKey = "BikeGirlUnlocked",
			CharacterId = 2,
			m_SaveType = SaveType.BasicScramble
		};
	}

	public bool IsUnlocked
	{
		get
		{
			// Free boards need no stored flag.
			if (IsFree)
			{
				return true;
			}
			switch (m_SaveType)
			{
				case SaveType.Unsecure:
					return PlayerPrefs.GetInt(UnlockKey) == 1;
				default:
					return PlayerData.GetIntSecure(UnlockKey) == 1;
			}
		}
	}

	public bool IsEquipped
	{
		get
		{
			// A board is equipped when its CharacterId matches the saved selection, so two boards
			// sharing an id would both report equipped.
			return PlayerData.BikeSelected == CharacterId;
		}
	}

	public void UnlockAndSelect()
	{
		Unlock();
		// Unlock must come first because SetAsSelected does nothing for a locked board.
		SetAsSelected();
	}

	public void Unlock()
	{
		switch (m_SaveType)
		{
			case SaveType.Unsecure:
				PlayerPrefs.SetInt(UnlockKey, 1);
				break;
			default:
				PlayerData.SetIntSecure(UnlockKey, 1);
				break;
		}
	}

	public void SetAsSelected()
	{
		if (IsUnlocked)
		{
			PlayerData.BikeSelected = CharacterId;
			PlayerData.SaveAll();
		}
	}

	public void ShowGameObject()
	{
		if (GameObjectData != null)
		{
			GameObjectData.SetActive(true);
		}
	}

	public void HideGameObject()
	{
		if (GameObjectData != null)
		{
			GameObjectData.SetActive(false);
		}
	}
	
	/// <summary>
	/// Throws when no board has the id; GetDataForID returns null for the same case.
	/// </summary>
	public static HoverboardData GetDataForType(int type)
	{
		foreach (HoverboardData data in BikeDataList)
		{
			if (data.CharacterId == type)
			{
				return data;
			}
		}
		throw new Exception("AGCharacterData.GetDataForType Exception: " + type);
	}
	
	public static HoverboardData GetDataForID(int ID)
	{
		foreach (HoverboardData data in BikeDataList)
		{
			if (data.CharacterId == ID)
			{
				return data;
			}
		}
		return null;
	}
	
	public static HoverboardData GetDataForName(string name)
	{
		foreach (HoverboardData data in BikeDataList)
		{
			if (data.Name == name)
			{
				return data;
			}
		}
		return null;
	}
	
	public static int GetPriceForType(int type)
	{
		foreach (HoverboardData data in BikeDataList)
		{
			if (data.CharacterId == type)
			{
				return data.Price;
			}
		}
		// -1 marks an unknown id, not a price.
		return -1;
	}
	
	public static bool GetIsSpecialCostume(int type)
	{
		foreach (HoverboardData data in BikeDataList)
		{
			if (data.CharacterId == type)
			{
				return data.IsSpecial;
			}
		}
		return false;
	}
	/// Returns an ordered list of all available board data.
	public static HoverboardData[] GetOrderedCharacters()
	{
		List<HoverboardData> data = new List<HoverboardData>();
		data.Add(GraffitiBoard);
		data.Add(FlameBoard);
		data.Add(JellyfishBoard);
		data.Add(CatBoard);
		data.Add(SkullBoard);
		data.Add(RainbowBoard);
		return data.ToArray();
	}
}
