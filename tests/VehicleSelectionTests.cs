using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VehicleSelectionTests
{
	[Fact]
	public void BrowsingWrapsBothWaysWithSpecsLocksAndTheShownVehicleTurning()
	{
		Play.New(Play.Vehicles + "\nwait 1");
		Assert.Equal("1500", Play.Get<Text>("Points").text);
		Assert.True(Play.Shown("Specs_0") && Play.Shown("Select") && !Play.Shown("Buy") && !Play.Shown("Lock"));
		Assert.InRange(GameObject.Find("Taxi_0").transform.localEulerAngles.y, 39f, 41f);
		Play.Do("click Vehicle_Selection Previous_Vehicle\nwait 0.5");
		Assert.True(Play.Shown("Taxi_3") && Play.Shown("Specs_3") && Play.Shown("Lock_3") && Play.Shown("Lock") && Play.Shown("Buy"));
		Assert.False(Play.Shown("Taxi_0") || Play.Shown("Select"));
		Assert.InRange(GameObject.Find("Taxi_3").transform.localEulerAngles.y, 20f, 24f);
		Play.Do("click Vehicle_Selection Next_Vehicle");
		Assert.True(Play.Shown("Taxi_0") && Play.Shown("Select") && !Play.Shown("Lock_3"));
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle_0"));
		Assert.Equal(0, PlayerPrefs.GetInt("Vehicle_3"));
	}
}
