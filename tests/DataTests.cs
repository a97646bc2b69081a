/*
 * Tests the saved rider and board data, the weekend sale clock and the park track's section rolls,
 * each test starting from the base class's emptied PlayerPrefs. The rider and board tests look
 * entries up by name, ID and type, then check which PlayerPrefs keys unlocking and selecting
 * write. The scramble test reads the stored strings directly and plants copied or plain values to
 * show that they unlock nothing. The park tests set the static previous and current sections
 * through Pend before each GetStraight call, seeding Random so the rolls repeat from run to run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Park = BMXEnvironmentSet.Park;
using Sec = BMXEnvironmentSet.Park.ParkSection;

public class DataTests : GameTest
{
	// Rider lookups, the shop's order, a bought rider selected and equipped
	[Fact]
	public void RiderLookupsUnlockAndSelect()
	{
		PlayerData.Load();
		CharacterData lucy = CharacterData.GetDataForName("Lucy");
		Assert.Same(CharacterData.Skater_Girl2, lucy);
		Assert.Same(lucy, CharacterData.GetDataForID(5));
		Assert.Same(lucy, CharacterData.GetDataForType(5));
		Assert.Equal(10000, CharacterData.GetPriceForType(5));
		// An unknown type, 9, is handled three ways: the price lookup gives -1, the ID lookup
		// gives null and the type lookup throws.
		Assert.Equal(-1, CharacterData.GetPriceForType(9));
		Assert.Null(CharacterData.GetDataForID(9));
		Assert.Throws<Exception>(() => CharacterData.GetDataForType(9));
		Assert.Equal(new[] { "Josh", "Terri", "Deshaun", "Brodie", "Josie", "Lucy" }, CharacterData.GetOrderedCharacters().Select(c => c.Name));
		Assert.False(lucy.IsUnlocked(0));
		lucy.UnlockAndSelect(0);
		Assert.True(lucy.IsUnlocked(0) && lucy.IsEquipped(0));
		// Selecting stores the rider's type, 5 for Lucy, under CharacterSelected.
		Assert.Equal(5, PlayerPrefs.GetInt("CharacterSelected"));
	}

	// Each costume has its own key; SetAsSelected refuses a locked costume
	[Fact]
	public void CostumesUnlockApart()
	{
		PlayerData.Load();
		CharacterData terri = CharacterData.Skater_Girl;
		terri.Unlock(2);
		// Costume 2 is saved under its own numbered key, so costume 0 of the same rider stays
		// locked.
		Assert.True(PlayerPrefs.HasKey("SkinGirlUnlocked2"));
		Assert.False(terri.IsUnlocked(0));
		// Selecting the locked costume writes no key and leaves the selected rider at 0.
		terri.SetAsSelected(0);
		Assert.False(PlayerPrefs.HasKey("CharacterSelected"));
		Assert.Equal(0, PlayerData.CharacterSelected);
		terri.SetAsSelected(2);
		Assert.Equal(3, PlayerPrefs.GetInt("CharacterSelected"));
		Assert.Equal(2, PlayerPrefs.GetInt("CharacterCostumeSelected"));
		Assert.True(terri.IsEquipped(2));
		Assert.False(terri.IsEquipped(0));
		terri.Unlock(0);
		// Costume 0's key has no number after it.
		Assert.True(PlayerPrefs.HasKey("SkinGirlUnlocked") && terri.IsUnlocked(0));
	}

	// Board lookups, the order, a locked board refused, a bought board selected and equipped
	[Fact]
	public void BoardLookupsUnlockAndSelect()
	{
		PlayerData.Load();
		HoverboardData kitty = HoverboardData.GetDataForName("Kitty");
		Assert.Same(HoverboardData.CatBoard, kitty);
		Assert.Same(kitty, HoverboardData.GetDataForID(2));
		Assert.Same(kitty, HoverboardData.GetDataForType(2));
		Assert.Equal(10000, HoverboardData.GetPriceForType(2));
		Assert.Equal(-1, HoverboardData.GetPriceForType(9));
		Assert.Throws<Exception>(() => HoverboardData.GetDataForType(9));
		Assert.Equal(new[] { "Road King", "Blaze", "Invader", "Kitty", "Skull", "Rainbow" }, HoverboardData.GetOrderedCharacters().Select(b => b.Name));
		// Selecting a board that is still locked leaves it unequipped.
		kitty.SetAsSelected();
		Assert.False(kitty.IsEquipped);
		kitty.UnlockAndSelect();
		Assert.True(kitty.IsUnlocked && kitty.IsEquipped);
		Assert.Equal(2, PlayerPrefs.GetInt("BikeSelected"));
	}

	// Unlocks are saved scrambled with a mask per key and read back; a plain or copied value unlocks nothing
	[Fact]
	public void UnlocksAreSavedScrambled()
	{
		HoverboardData.CatBoard.Unlock();
		string saved = PlayerPrefs.GetString("BikeGirlUnlocked");
		// The unlock is stored as a string, not as the plain value.
		Assert.NotEqual("1", saved);
		Assert.Equal(1, PlayerData.GetIntSecure("BikeGirlUnlocked"));
		Assert.True(HoverboardData.CatBoard.IsUnlocked);
		PlayerData.SetIntSecure("Test", 12345);
		Assert.DoesNotContain("12345", PlayerPrefs.GetString("Test"));
		Assert.Equal(12345, PlayerData.GetIntSecure("Test"));
		// Kitty's stored string copied under another board's key unlocks nothing, so the scramble
		// depends on the key.
		PlayerPrefs.SetString("BikeBoyUnlocked", saved);
		Assert.False(HoverboardData.GraffitiBoard.IsUnlocked);
		PlayerPrefs.SetString("SkinSamUnlocked", "1");
		Assert.False(CharacterData.Bomber_Girl.IsUnlocked(0));
		// Neither a plain string "1" nor a plain int counts as unlocked.
		PlayerPrefs.SetInt("SkinSamUnlocked", 1);
		Assert.False(CharacterData.Bomber_Girl.IsUnlocked(0));
	}

	/// <summary>
	/// Parses "N DAYS HH:MM:SS" and finds the given weekday's midnight, starting from tomorrow, so
	/// the same weekday is a week away. For example, at 15:00 on a Saturday the Monday target is
	/// two days on, giving "1 DAYS 09:00:00".
	/// </summary>
	static void AssertCountdown(string text, DayOfWeek day)
	{
		Match m = Regex.Match(text, @"^(\d+) DAYS (\d\d):(\d\d):(\d\d)$");
		Assert.True(m.Success, text);
		int[] n = Enumerable.Range(1, 4).Select(i => int.Parse(m.Groups[i].Value)).ToArray();
		DateTime target = DateTime.Today.AddDays(1);
		while (target.DayOfWeek != day)
			target = target.AddDays(1);
		// Two seconds either way allows for the time between formatting the text and reading the
		// clock.
		Assert.InRange((target - DateTime.Now - new TimeSpan(n[0], n[1], n[2], n[3])).TotalSeconds, -2, 2);
	}

	// A sale at weekends; the countdowns run to the next Monday and Saturday midnight
	[Fact]
	public void SaleDaysAndCountdowns()
	{
		DayOfWeek today = DateTime.Now.DayOfWeek;
		Assert.Equal(today == DayOfWeek.Saturday || today == DayOfWeek.Sunday, SaleManager.IsSaleDay());
		AssertCountdown(SaleManager.TimeUntilSaleEnd(), DayOfWeek.Monday);
		AssertCountdown(SaleManager.TimeUntilNextSale(), DayOfWeek.Saturday);
	}

	// Next gives the following weekday's midnight, a week on for the same day
	[Fact]
	public void NextAtTheWeekendEdges()
	{
		DateTime sat = new DateTime(2024, 6, 1, 15, 0, 0).Date;
		// From a Saturday, Monday is two days on; from Sunday it is one day on; from Monday itself
		// it is a full week later.
		Assert.Equal(new DateTime(2024, 6, 3), SaleManager.Next(sat, DayOfWeek.Monday));
		Assert.Equal(new DateTime(2024, 6, 3), SaleManager.Next(sat.AddDays(1), DayOfWeek.Monday));
		Assert.Equal(new DateTime(2024, 6, 10), SaleManager.Next(sat.AddDays(2), DayOfWeek.Monday));
		// From a Friday, Saturday is the next day, while a Saturday gives the following one.
		Assert.Equal(sat, SaleManager.Next(sat.AddDays(-1), DayOfWeek.Saturday));
		Assert.Equal(new DateTime(2024, 6, 8), SaleManager.Next(sat, DayOfWeek.Saturday));
	}

	/// <summary>
	/// Sets the static sections directly, so GetStraight runs with a chosen pair instead of a
	/// rolled one.
	/// </summary>
	static void Pend(Sec previous, Sec current)
	{
		Park.previousParkSection = previous;
		Park.currentParkSection = current;
	}

	// A settled park section rolls the next and places the transition tile from where it came
	[Fact]
	public void ParkRollPlacesTransitionTiles()
	{
		BMXEnvironmentManager.Instance.Initialise();
		// A fixed seed makes the 90 rolls the same on every run.
		UnityEngine.Random.InitState(3);
		var seen = new HashSet<(Sec, Sec)>();
		for (int i = 0; i < 90; i++)
		{
			// Cycles the section values 0, 1 and 2 in turn, 30 times each, always starting from a
			// settled section.
			Sec from = (Sec)(i % 3);
			Pend(from, from);
			BMXEnvironmentAssetData tile = Park.GetStraight(true);
			Sec to = Park.currentParkSection;
			seen.Add((from, to));
			// After the roll, previous holds the section that was settled.
			Assert.Equal(from, Park.previousParkSection);
			// From Lake, staying gives LakeTile and leaving gives LakeEnd. From Grass or Pavement,
			// staying or rolling Lake gives that section's plain tile, and a change between the
			// two gives the matching transition tile.
			Assert.Same(from == Sec.Lake ? (to == Sec.Lake ? Park.LakeTile : Park.LakeEnd)
				: from == to || to == Sec.Lake ? (from == Sec.Grass ? Park.Grass1 : Park.Pavement1)
				: from == Sec.Grass ? Park.GrassToPavement : Park.PavementToGrass, tile);
		}
		// All nine pairs appear, so every section can roll each of the three.
		Assert.Equal(9, seen.Count);
	}

	// A lake starts only before a straight, else a grass tile and back to grass; a lake before a bend is closed; bridges follow the previous section
	[Fact]
	public void ParkLakeNeedsAStraight()
	{
		BMXEnvironmentManager.Instance.Initialise();
		Pend(Sec.Grass, Sec.Lake);
		Assert.Same(Park.LakeStart, Park.GetStraight(true));
		// The bridge follows the previous section, Grass.
		Assert.Same(Park.Grass1Bridge, Park.GetSmallBridge());
		Pend(Sec.Grass, Sec.Lake);
		// Without a straight ahead, the pending lake turns into grass, and both the tile and the
		// current section become Grass.
		Assert.Same(Park.Grass1, Park.GetStraight(false));
		Assert.Equal(Sec.Grass, Park.currentParkSection);
		Assert.Same(Park.Grass1, Park.GetStraight(false));
		Assert.Equal(Sec.Grass, Park.previousParkSection);
		UnityEngine.Random.InitState(5);
		for (int i = 0; i < 12; i++)
		{
			Pend(Sec.Lake, Sec.Lake);
			// A lake before a bend always closes with LakeEnd and rolls some other section,
			// checked over 12 seeded rolls.
			Assert.Same(Park.LakeEnd, Park.GetStraight(false));
			Assert.NotEqual(Sec.Lake, Park.currentParkSection);
		}
		Pend(Sec.Lake, Sec.Pavement);
		Assert.Same(Park.Pavement1, Park.GetStraight(false));
		// The bridge matches the section just settled, Pavement.
		Assert.Same(Park.Pavement1Bridge, Park.GetSmallBridge());
		// Leaves the static sections at grass, since the base class's reset does not touch them.
		Pend(Sec.Grass, Sec.Grass);
	}
}
