using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static catalogue of riders, each with numbered costumes stored under separate unlock keys.
/// </summary>
public class CharacterData
{
	public enum SaveType
	{
		Unsecure, BasicScramble
	}
	public static CharacterData Basketball_Boy;

	public static CharacterData Bomber_Girl;

	public static CharacterData Johnny_Bravo;
	
	private SaveType m_SaveType = SaveType.Unsecure;
	
	public static List<CharacterData> CharacterDataList;
	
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
	public int[] Price;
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

	public static CharacterData Skater_Girl;

	public static CharacterData Skater_Girl2;

	public static CharacterData Surfer_Boy;

	public CharacterData()
	{
		if (CharacterDataList == null)
		{
			CharacterDataList = new List<CharacterData>();
		}
		if (!CharacterDataList.Contains(this))
		{
			CharacterDataList.Add(this);
		}
	}

	static CharacterData()
	{
		Bomber_Girl = new CharacterData()
		{
			Price = new int[1]{325000},
			Name = "Josie",
			PosOnBar = 5,
			PrefabName = "Sam",
			Description = "Its a sam on a bike!",
			UnlockKey = "SkinSamUnlocked",
			CharacterId = 4,
			m_SaveType = SaveType.BasicScramble
		};
	
	
		// Josh sets no CharacterId, so it is 0.
		Johnny_Bravo = new CharacterData()
		{
			Price = new int[2]{125000, -25},
			Name = "Josh",
			PosOnBar = 4,
			PrefabName = "Max",
			Description = "Its a boy on a bike!",
			UnlockKey = "SkinBoyUnlocked",
			m_SaveType = SaveType.BasicScramble
		};
		
		Skater_Girl = new CharacterData()
		{
			Price = new int[2]{60000, -25},
			Name = "Terri",
			PosOnBar = 3,
			PrefabName = "Amy",
			Description = "Its a girl on a bike!",
			UnlockKey = "SkinGirlUnlocked",
			CharacterId = 3,
			m_SaveType = SaveType.BasicScramble
		};
		Skater_Girl2 = new CharacterData()
		{
			Price = new int[2]{10000, -25},
			Name = "Lucy",
			PosOnBar = 1,
			PrefabName = "Khloe",
			Description = "Its a girl on a bike!",
			UnlockKey = "SkinGirl2Unlocked",
			CharacterId = 5,
			m_SaveType = SaveType.BasicScramble
		};
		// Brodie's single price is 0 and PosOnBar is 0.
		Surfer_Boy = new CharacterData()
		{
			Price = new int[1],
			Name = "Brodie",
			PrefabName = "Chad",
			Description = "Its a Josh on a bike!",
			UnlockKey = "SkinTrendyUnlocked",
			CharacterId = 2,
			m_SaveType = SaveType.BasicScramble
		};
		Basketball_Boy = new CharacterData()
		{
			Price = new int[1]{30000},
			Name = "Deshaun",
			PosOnBar = 2,
			PrefabName = "Leon",
			Description = "Its a eric on a bike!",
			UnlockKey = "SkinEricUnlocked",
			CharacterId = 1,
			m_SaveType = SaveType.BasicScramble
		};
	}

	public bool IsUnlocked(int costume)
	{
		// Costume 0 uses the bare UnlockKey and other costumes append the number: for example
		// "SkinGirlUnlocked" plus 2 gives "SkinGirlUnlocked2".
		string add = costume.ToString();
		if(costume == 0)
		{
			add = string.Empty;
		}
		// IsFree covers only the base costume; other costumes still need their stored flag.
		if(IsFree && costume == 0)
		{
			return true;
		}
		switch (m_SaveType)
		{
			case SaveType.Unsecure:
				return PlayerPrefs.GetInt(UnlockKey + add) == 1;
			default:
				return PlayerData.GetIntSecure(UnlockKey + add) == 1;
		}
	}

	public bool IsEquipped(int costume)
	{
		// Both the rider and the costume must match the saved selection.
		return PlayerData.CharacterSelected == CharacterId && PlayerData.CharacterCostumeSelected == costume;
	}

	public void UnlockAndSelect(int costume)
	{
		Unlock(costume);
		// Unlock first because SetAsSelected ignores locked costumes.
		SetAsSelected(costume);
	}

	public void Unlock(int costume)
	{
		string add = costume.ToString();
		if(costume == 0)
		{
			add = string.Empty;
		}
		switch (m_SaveType)
		{
			case SaveType.Unsecure:
				PlayerPrefs.SetInt(UnlockKey + add, 1);
				break;
			default:
				PlayerData.SetIntSecure(UnlockKey + add, 1);
				break;
		}
	}

	public void SetAsSelected(int costume)
	{
		if (IsUnlocked(costume))
		{
			PlayerData.CharacterSelected = CharacterId;
			PlayerData.CharacterCostumeSelected = costume;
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
	
	public static CharacterData GetDataForType(int type)
	{
		foreach (CharacterData data in CharacterDataList)
		{
			if (data.CharacterId == type)
			{
				return data;
			}
		}
		throw new Exception("AGCharacterData.GetDataForType Exception: " + type);
	}
	
	public static CharacterData GetDataForID(int ID)
	{
		foreach (CharacterData data in CharacterDataList)
		{
			if (data.CharacterId == ID)
			{
				return data;
			}
		}
		return null;
	}
	
	public static CharacterData GetDataForName(string name)
	{
		foreach (CharacterData data in CharacterDataList)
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
		foreach (CharacterData data in CharacterDataList)
		{
			if (data.CharacterId == type)
			{
				// Assumes Price holds at least one entry.
				return data.Price[0];
			}
		}
		return -1;
	}
	
	public static bool GetIsSpecialCostume(int type)
	{
		foreach (CharacterData data in CharacterDataList)
		{
			if (data.CharacterId == type)
			{
				return data.IsSpecial;
			}
		}
		return false;
	}
	/// Returns an ordered list of all available character data.
	public static CharacterData[] GetOrderedCharacters()
	{
		List<CharacterData> data = new List<CharacterData>();
		data.Add(Johnny_Bravo);
		data.Add(Skater_Girl);
		data.Add(Basketball_Boy);
		data.Add(Surfer_Boy);
		data.Add(Bomber_Girl);
		data.Add(Skater_Girl2);
		return data.ToArray();
	}
}
