using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	static string Cameras()
	{
		return string.Join(" ", new[] { "Camera_1", "Camera_2", "Camera_3", "Camera_4" }.Where(Play.Shown));
	}

	[Fact]
	public void EachVehiclesCamerasCycleOneAtATime()
	{
		for (int vehicle = 0; vehicle < 4; vehicle++)
		{
			Play.New("");
			PlayerPrefs.SetInt("Vehicle_NO", vehicle);
			Loading.LeveltoLoad = 4;
			Play.Do("wait 3.1");
			Assert.True(Play.Shown("Taxi_" + vehicle));
			Assert.Equal("Camera_1", Cameras());
			foreach (string shown in new[] { "Camera_2", "Camera_3", "Camera_4", "Camera_1", "Camera_2" })
			{
				Play.Do("click Cameras NextCam");
				Assert.Equal(shown, Cameras());
			}
		}
	}

	[Fact]
	public void ObjectiveTypesOutLetterByLetterAndStaysWhole()
	{
		Play.New(Play.Level1 + "\nclick Game_Manager cnt_ok");
		while (!Play.Shown("Objective"))
		{
			Play.Do("wait 0.02");
		}
		Text box = Play.Get<Text>("Objective_Text");
		Play.Do("wait 0.02");
		Assert.Equal("P", box.text);
		Play.Do("wait 0.1");
		Assert.Equal("Pic", box.text);
		Play.Do("wait 4");
		Assert.Equal(Play.Get<typingeffect>("Objective_Text").fullText, box.text);
	}
}
