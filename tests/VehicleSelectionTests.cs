/*
 * Drives vehicle selection through Play. Browsing wraps between vehicles 0 and 3, shows each
 * vehicle's specs and lock state, and turns the shown model. Buying spends points and records
 * ownership under PlayerPrefs keys named Vehicle_ plus the index. A shortfall shows a timed
 * No_Cash message, and Select stores Vehicle_NO before opening level selection.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VehicleSelectionTests
{
	[Fact]
	public void BrowsingWrapsBothWaysWithSpecsLocksAndTheShownVehicleTurning()
	{
		// The extra second lets the shown taxi turn to about 40 degrees.
		Play.New(Play.Vehicles + "\nwait 1");
		Assert.Equal("1500", Play.Get<Text>("Points").text);
		Assert.True(Play.Shown("Specs_0") && Play.Shown("Select") && !Play.Shown("Buy") && !Play.Shown("Lock"));
		Assert.InRange(GameObject.Find("Taxi_0").transform.localEulerAngles.y, 39f, 41f);
		// Previous from vehicle 0 wraps to 3, which is locked; after half a second its turn
		// reaches about 22 degrees.
		Play.Do("click Vehicle_Selection Previous_Vehicle\nwait 0.5");
		Assert.True(Play.Shown("Taxi_3") && Play.Shown("Specs_3") && Play.Shown("Lock_3") && Play.Shown("Lock") && Play.Shown("Buy"));
		Assert.False(Play.Shown("Taxi_0") || Play.Shown("Select"));
		Assert.InRange(GameObject.Find("Taxi_3").transform.localEulerAngles.y, 20f, 24f);
		Play.Do("click Vehicle_Selection Next_Vehicle");
		Assert.True(Play.Shown("Taxi_0") && Play.Shown("Select") && !Play.Shown("Lock_3"));
		// Only vehicle 0 is owned on a fresh install.
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle_0"));
		Assert.Equal(0, PlayerPrefs.GetInt("Vehicle_3"));
	}
}

public class VehicleShopTests
{
	[Fact]
	public void BuyingPaysAndOwnsWhileTooFewPointsChangeNothingAndStartingPointsComeOnce()
	{
		// Points start at 1500 and buying vehicle 1 leaves 500, so it costs 1000.
		Play.New(Play.Vehicles + "\nclick Vehicle_Selection Next_Vehicle\nclick Vehicle_Selection Purchase_Vehicle");
		Assert.Equal(500, PlayerPrefs.GetInt("Points"));
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle_1"));
		Assert.True(Play.Shown("Select") && !Play.Shown("Buy") && !Play.Shown("Lock_1"));
		// Vehicle 2 costs more than the 500 left, so neither points nor ownership change.
		Play.Do("click Vehicle_Selection Next_Vehicle\nclick Vehicle_Selection Purchase_Vehicle");
		Assert.True(Play.Shown("No_Cash") && Play.Shown("Buy"));
		Assert.Equal(500, PlayerPrefs.GetInt("Points"));
		Assert.Equal(0, PlayerPrefs.GetInt("Vehicle_2"));
		// No_Cash is still shown at 1.4 seconds and gone by 1.5.
		Play.Do("wait 1.4");
		Assert.True(Play.Shown("No_Cash"));
		Play.Do("wait 0.1");
		Assert.False(Play.Shown("No_Cash"));
		// Coming back shows 500 rather than a fresh 1500, so the starting points are granted only
		// once.
		Play.Do("click Vehicle_Selection OnMainMenu\nwait 3.1\nclick Menu on_ply");
		Assert.Equal("500", Play.Get<Text>("Points").text);
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle_1"));
	}

	[Fact]
	public void SelectStoresTheVehicleAndOpensLevelsAndMainMenuGoesThroughLoading()
	{
		// OnMainMenu leads to loading, scene 0, not straight to the menu.
		Play.New(Play.Vehicles + "\nclick Vehicle_Selection OnMainMenu");
		Assert.Equal(0, Application.loadedLevel);
		Play.Do(Play.Vehicles + "\nclick Vehicle_Selection Next_Vehicle\nclick Vehicle_Selection Purchase_Vehicle\nclick Vehicle_Selection Select_Vehicle");
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle_NO"));
		// Level selection is scene 3.
		Assert.Equal(3, Application.loadedLevel);
		Play.Do("click Level_Selection level_1_Click\nwait 3.1");
		// Level 1 spawns the vehicle stored in Vehicle_NO.
		Assert.True(Play.Shown("Taxi_1") && !Play.Shown("Taxi_0"));
	}
}
