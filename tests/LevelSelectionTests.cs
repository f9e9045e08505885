/*
 * Drives level selection through host commands. The tests check that locks track Levels_Unlocked
 * and that level buttons pass through Loading (index 0) before the level's scene. They also check
 * that back and previous return to vehicle selection (2), that the menu reaches 1 via Loading, and
 * that Escape logs StartApp's back call, then quits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectionTests
{
	/// <summary>
	/// Counts shown locks Lock_02 to Lock_10: nine with one level open, none at ten.
	/// </summary>
	static int Locks()
	{
		return Enumerable.Range(2, 9).Count(n => Play.Shown("Lock_" + n.ToString("00")));
	}

	[Fact]
	public void LocksFollowTheUnlockedCountAndLevelsLoadThroughLoading()
	{
		Play.New(Play.Levels);
		Assert.Equal(1, PlayerPrefs.GetInt("Levels_Unlocked"));
		Assert.Equal(9, Locks());
		Play.Do("click Level_Selection Finish_Line_Unlock_Level 10");
		Assert.Equal(10, PlayerPrefs.GetInt("Levels_Unlocked"));
		Assert.Equal(0, Locks());
		Play.Do("click Level_Selection level_12_Click");
		Assert.Equal(0, Application.loadedLevel);
		Play.Do("wait 3.1");
		Assert.Equal(15, Application.loadedLevel);
		Play.Do("click Game_Manager on_next\nclick Level_Selection level_3_Click\nwait 3.1");
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void BackAndPreviousReturnToVehiclesAndTheMenuButtonGoesThroughLoading()
	{
		Play.New(Play.Levels + "\nclick Level_Selection back");
		Assert.Equal(2, Application.loadedLevel);
		Play.Do("click Vehicle_Selection Select_Vehicle\nclick Level_Selection prv");
		Assert.Equal(2, Application.loadedLevel);
		Play.Do("click Vehicle_Selection Select_Vehicle\nclick Level_Selection on_bike");
		Assert.Equal(0, Application.loadedLevel);
		Play.Do("wait 3.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void BackKeyAsksStartAppThenQuits()
	{
		Play.New(Play.Levels);
		Assert.Contains("StartApp loadAd", Play.Log());
		Play.Do("press Escape");
		Assert.Contains("StartApp onBackPressed Canvas\nquit", Play.Log());
		Assert.True(Engine.quit);
	}
}
