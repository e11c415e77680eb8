/*
 * Covers player profiles and pooled game units. Profiles are created by a Lua hook named after the
 * player and saved as XML in PlayerPrefs under PlayerProfile_<name>. alwaysNew is set to false
 * around a load so the saved copy is used, and set back to true afterwards. Units come from a
 * Lua-registered definition and keep stats per instance. Each unit ticks once per frame while
 * active; a freed unit goes back to a pool and is reused.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ProfileAndUnitTests
{
	[Fact]
	public void ProfileIsMadeByTheLuaHookSavedAndLoadedBack()
	{
		TestGame.start();
		EvilGameManager.gameLua.DoString("function createPlayerProfile_Hero(s, i) s:setStat_Add('base', 'str', 7) end");
		PlayerProfileManager.Self.loadOrCreatePlayerProfile("Hero");
		Assert.Equal(7f, PlayerProfileManager.currentPlayer.playerStats.getStatValue("base", "str"));
		Assert.Contains("str", PlayerPrefs.GetString("PlayerProfile_Hero"));

		EvilGameManager.gameLua.DoString("function createPlayerProfile_Hero(s, i) s:setStat_Mul('base', 'str', 1) end");
		// With alwaysNew off, the saved profile must be loaded instead of running the changed
		// hook. The finally puts it back to true even when the load throws, as the manager is
		// shared by all tests.
		PlayerProfileManager.Self.alwaysNew = false;
		try
		{
			PlayerProfileManager.Self.loadOrCreatePlayerProfile("Hero");
		}
		finally
		{
			PlayerProfileManager.Self.alwaysNew = true;
		}

		Stat str = PlayerProfileManager.currentPlayer.playerStats["base"]["str"];
		// The value is still 7 and still additive, not the Mul from the changed hook, which proves
		// the saved copy was read.
		Assert.Equal(7f, str.valueF);
		Assert.Equal(statType.additive, str.type);
	}

	[Fact]
	public void BrokenSavedProfileIsLoggedAndReplacedByANewOne()
	{
		TestGame.start();
		PlayerPrefs.SetString("PlayerProfile_Broken", "not a profile");
		PlayerProfileManager.Self.alwaysNew = false;
		string log;
		try
		{
			log = TestGame.output(() => PlayerProfileManager.Self.loadOrCreatePlayerProfile("Broken"));
		}
		finally
		{
			PlayerProfileManager.Self.alwaysNew = true;
		}

		Assert.Contains("Error in player profile data for player Broken, creating a new one", log);
		Assert.Equal("Broken", PlayerProfileManager.currentPlayer.playerName);
		// The broken entry is overwritten with the new profile's XML.
		Assert.StartsWith("<?xml", PlayerPrefs.GetString("PlayerProfile_Broken"));
	}

	[Fact]
	public void UnitsKeepTheirOwnStatsTickEachFrameAndGoBackToThePool()
	{
		TestGame.start();
		EvilGameManager.gameLua.DoString("GameUnitFactory:addGameUnit('u1', 'Blank', 'Basic')");
		GameUnit a = GameUnitFactory.instantiateGameUnit("u1");
		GameUnit b = GameUnitFactory.instantiateGameUnit("u1");
		Assert.Equal(10f, b.rpgUnit.objectStats.getStatValue("base", "hp"));
		Assert.NotSame(a.gameObject, b.gameObject);
		Assert.True(a.gameObject.activeSelf && b.gameObject.activeSelf);
		Assert.Same(b, b.gameObject.GetComponent<GameUnitConnector>().gameUnit);

		PlayerLoop.RunFrames(3);
		// The ticks stat goes up by one each frame the unit is active: three frames give 3.
		Assert.Equal(3f, a.rpgUnit.objectStats.getStatValue("base", "ticks"));
		a.rpgUnit.objectStats.setStatVal("base", "hp", 4);
		// Changing one unit's hp must leave the other's at 10, so stats are not shared between
		// instances.
		Assert.Equal(10f, b.rpgUnit.objectStats.getStatValue("base", "hp"));

		StatsContainer freed = a.rpgUnit.objectStats;
		GameObject go = a.gameObject;
		GameUnitFactory.freeGameUnit(a);
		Assert.False(go.activeSelf);
		PlayerLoop.RunFrames(2);
		// The freed unit stops ticking at 3, while b, active all along, reaches 3 + 2 = 5.
		Assert.Equal(3f, freed.getStatValue("base", "ticks"));
		Assert.Equal(5f, b.rpgUnit.objectStats.getStatValue("base", "ticks"));
		// The next unit of the same kind must reuse the freed, deactivated object.
		Assert.Same(go, GameUnitFactory.instantiateGameUnit("u1").gameObject);
	}

	[Fact]
	public void UnknownUnitIsLoggedAndGivesNull()
	{
		TestGame.start();
		string log = TestGame.output(() => Assert.Null(GameUnitFactory.instantiateGameUnit("nope")));
		Assert.Contains("[error] GameUnitFactory, createGameUnit: nope gameUnit not found", log);
	}

	[Fact]
	public void PoolGrowsPastItsFirstFiveObjects()
	{
		TestGame.start();
		EvilGameManager.gameLua.DoString("GameUnitFactory:addGameUnit('u1', 'Blank', 'Basic')");
		HashSet<GameObject> objects = new HashSet<GameObject>();
		for (int i = 0; i < 6; i++)
		{
			objects.Add(GameUnitFactory.instantiateGameUnit("u1").gameObject);
		}
		Assert.Equal(6, objects.Count);
		// The pool must make a sixth distinct object instead of handing out one still in use.
		Assert.All(objects, go => Assert.True(go.activeSelf));
	}
}
