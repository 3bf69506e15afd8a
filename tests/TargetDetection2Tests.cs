using UnityEngine;
using Xunit;

public class TargetDetection2Tests : Level
{
	static GameObject Spot(string name, bool on)
	{
		GameObject spot = Make(name);
		spot.AddComponent<BoxCollider>().enabled = on;
		return spot;
	}

	static bool ControlsShown(TargetDetection2 van)
	{
		return van.pause.activeSelf && van.brake.activeSelf && van.gear.activeSelf && van.race.activeSelf && van.arrow.activeSelf && van.lives[4].activeSelf;
	}

	static bool SpotOn(string name)
	{
		return GameObject.Find(name).GetComponent<BoxCollider>().enabled;
	}

	[Fact]
	public void SecondRouteRunsParking5ThenParking4AndEndsAtParking3()
	{
		Application.loadedLevel = 5;
		TargetDetection2 van = SchoolVanLevel.Build();
		van.parkingRef3 = Make("parkingRef3");
		van.parkingRef4 = Make("parkingRef4");
		van.parkingRef5 = Make("parkingRef5");
		van.parkingRef5.transform.position = new Vector3(7, 0, 9);
		van.sb1 = Make("sb1", false);
		van.sg1 = Make("sg1", false);
		van.arrow.GetComponent<TargetPod2>().enabled = false;
		van.arrow.AddComponent<TargetPod3>().arrowTarget = Spot("Parking5", true);
		van.arrow.AddComponent<TargetPod4>().arrowTarget = Spot("Parking4", false);
		van.arrow.AddComponent<TargetPod5>().arrowTarget = Spot("Parking3", false);
		van.arrow.GetComponent<TargetPod4>().enabled = false;
		van.arrow.GetComponent<TargetPod5>().enabled = false;
		van.s4.SetActive(false);
		van.s5.SetActive(false);
		van.s6.SetActive(false);
		Run(0.1f);

		Enter(van, GameObject.Find("Parking5"));
		Assert.True(van.transform.position == new Vector3(7, 0, 9));
		Run(0.5f);
		Assert.False(ControlsShown(van));
		Assert.True(van.GetComponent<Rigidbody>().isKinematic);
		Assert.True(van.s5.activeSelf && van.s5.GetComponent<movemwnt>().enabled && van.s5.GetComponent<Animation>().enabled);
		Run(2);
		Assert.False(van.s4.activeSelf || van.s5.activeSelf || van.s6.activeSelf);
		Assert.True(ControlsShown(van));
		Assert.False(van.GetComponent<Rigidbody>().isKinematic);
		Assert.False(van.arrow.GetComponent<TargetPod3>().enabled);
		Assert.True(van.arrow.GetComponent<TargetPod4>().enabled);
		Assert.True(SpotOn("Parking4") && !SpotOn("Parking5"));

		Enter(van, GameObject.Find("Parking4"));
		Run(0.5f);
		Assert.True(van.sb1.activeSelf);
		Assert.False(ControlsShown(van));
		Run(2);
		Assert.False(van.sb1.activeSelf);
		Assert.True(ControlsShown(van));
		Assert.False(van.arrow.GetComponent<TargetPod4>().enabled);
		Assert.True(van.arrow.GetComponent<TargetPod5>().enabled);
		Assert.True(SpotOn("Parking3") && !SpotOn("Parking4"));

		Enter(van, GameObject.Find("Parking3"));
		Run(2.5f);
		Assert.False(van.sg1.activeSelf);
		Assert.True(van.success.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal(0, Time.timeScale);
	}
}
