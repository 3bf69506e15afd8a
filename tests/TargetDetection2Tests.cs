/*
 * Drives the school van level from SchoolVanLevel.Build through its parking routes. Park and End
 * hold the shared timing. On entering a spot, the van is frozen and its controls are hidden while
 * that spot's scene plays. At 2.5 s, either control returns with the arrow pointer and the live
 * collider passed to the next spot, or the route ends in success with Time.timeScale at 0. The
 * loaded level picks the route; the tests also cover the snow level, the traffic stop countdown
 * and the ad config callbacks.
 */
using UnityEngine;
using Xunit;

public class TargetDetection2Tests : Level
{
	/// <summary>
	/// Makes a named spot whose BoxCollider is switched on only while that spot is the live target.
	/// </summary>
	static GameObject Spot(string name, bool on)
	{
		GameObject spot = Make(name);
		spot.AddComponent<BoxCollider>().enabled = on;
		return spot;
	}

	static bool ControlsShown(TargetDetection2 van)
	{
		// Indexes lives[4], the fifth life icon, so the van needs at least five life entries.
		return van.pause.activeSelf && van.brake.activeSelf && van.gear.activeSelf && van.race.activeSelf && van.arrow.activeSelf && van.lives[4].activeSelf;
	}

	static bool SpotOn(string name)
	{
		// Looks the spot up by name, so each spot name must be unique in the scene.
		return GameObject.Find(name).GetComponent<BoxCollider>().enabled;
	}

	/// <summary>
	/// Drives the van into the spot: play pauses behind hidden controls while the scene shows,
	/// then comes back with the arrow and the live spot handed on.
	/// </summary>
	static void Park(TargetDetection2 van, string spot, GameObject scene, MonoBehaviour pointer, MonoBehaviour nextPointer, string nextSpot)
	{
		// Checks at 0.5 s fall inside the scene; the checks at 2.5 s come after it.
		Enter(van, GameObject.Find(spot));
		Run(0.5f);
		Assert.True(scene.activeSelf);
		Assert.False(ControlsShown(van));
		Assert.True(van.GetComponent<Rigidbody>().isKinematic);
		Assert.False(van.GetComponent<Rotation>().enabled);
		Run(2);
		Assert.False(scene.activeSelf);
		Assert.True(ControlsShown(van));
		Assert.False(van.GetComponent<Rigidbody>().isKinematic);
		Assert.True(van.GetComponent<Rotation>().enabled);
		Assert.False(pointer.enabled);
		Assert.True(nextPointer.enabled);
		Assert.True(SpotOn(nextSpot) && !SpotOn(spot));
	}

	/// <summary>The route's last spot: its scene, then success, and time stops.</summary>
	static void End(TargetDetection2 van, string spot, GameObject scene)
	{
		Enter(van, GameObject.Find(spot));
		Run(0.5f);
		Assert.True(scene.activeSelf);
		Assert.False(van.success.activeSelf);
		Run(2);
		Assert.False(scene.activeSelf);
		Assert.True(van.success.activeSelf);
		// A timeScale of 0 stops the game clock once the route is won.
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void FirstRouteRunsParking2ThenParkingAndEndsAtParking1WithAdsOnAndroid()
	{
		// Level 2 on Android selects the first route and the ad request; LevelOpen ends at 1.
		Application.loadedLevel = 2;
		Application.platform = RuntimePlatform.Android;
		TargetDetection2 van = SchoolVanLevel.Build();
		GameObject arrow = van.arrow;
		Run(0.1f);

		Park(van, "Parking2", van.s1, arrow.GetComponent<TargetPod2>(), arrow.GetComponent<TargetPod>(), "Parking");
		// s1 must have been moved away from (-5, 0, 45) during the first scene.
		Assert.True(van.s1.transform.position != new Vector3(-5, 0, 45));
		Park(van, "Parking", van.sb, arrow.GetComponent<TargetPod>(), arrow.GetComponent<TargetPod1>(), "Parking1");
		End(van, "Parking1", van.sg);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Contains("MoPub interstitial requested", log.ToString());
	}

	[Fact]
	public void SecondRouteRunsParking5ThenParking4AndEndsAtParking3()
	{
		Application.loadedLevel = 5;
		TargetDetection2 van = Wire(SchoolVanLevel.Build());
		van.parkingRef5.transform.position = new Vector3(7, 0, 9);
		GameObject arrow = van.arrow;
		// For level 5 the test swaps TargetPod2 for TargetPod3 to TargetPod5, each aimed at one
		// spot. Only the first pointer and the first collider start on.
		arrow.GetComponent<TargetPod2>().enabled = false;
		arrow.AddComponent<TargetPod3>().arrowTarget = Spot("Parking5", true);
		arrow.AddComponent<TargetPod4>().arrowTarget = Spot("Parking4", false);
		arrow.AddComponent<TargetPod5>().arrowTarget = Spot("Parking3", false);
		arrow.GetComponent<TargetPod4>().enabled = false;
		arrow.GetComponent<TargetPod5>().enabled = false;
		van.s4.SetActive(false);
		van.s5.SetActive(false);
		van.s6.SetActive(false);
		Run(0.1f);

		Park(van, "Parking5", van.s5, arrow.GetComponent<TargetPod3>(), arrow.GetComponent<TargetPod4>(), "Parking4");
		// Parking5's scene moves the van to exactly where parkingRef5 was placed, (7, 0, 9).
		Assert.True(van.transform.position == new Vector3(7, 0, 9));
		Assert.False(van.s4.activeSelf || van.s6.activeSelf);
		// s6 stays hidden, yet its movemwnt and Animation are left enabled.
		Assert.True(van.s6.GetComponent<movemwnt>().enabled && van.s6.GetComponent<Animation>().enabled);
		Park(van, "Parking4", van.sb1, arrow.GetComponent<TargetPod4>(), arrow.GetComponent<TargetPod5>(), "Parking3");
		End(van, "Parking3", van.sg1);
		// The second route sets LevelOpen to 4 and, with no Android platform set, logs no ad
		// request.
		Assert.Equal(4, PlayerPrefs.GetInt("LevelOpen"));
		Assert.DoesNotContain("MoPub", log.ToString());
	}

	[Fact]
	public void Level7SnowsAfterTheFirstSpot()
	{
		Application.loadedLevel = 7;
		TargetDetection2 van = Wire(SchoolVanLevel.Build());
		Run(0.1f);

		Enter(van, GameObject.Find("Parking2"));
		// 2.5 s after the first spot, the snow and its alert are up and the controls are still
		// hidden. Two seconds later the alert goes, the snow stays and the controls come back, so
		// snow delays the usual handback.
		Run(2.5f);
		Assert.True(van.snow.activeSelf && van.snow_alert.activeSelf);
		Assert.False(ControlsShown(van));
		Run(2);
		Assert.True(van.snow.activeSelf);
		Assert.False(van.snow_alert.activeSelf);
		Assert.True(ControlsShown(van));
	}

	[Fact]
	public void Detector1StopsTheVanForACountdownWhileTrafficCrosses()
	{
		TargetDetection2 van = Wire(SchoolVanLevel.Build());
		foreach (GameObject car in new[] { van.traffic, van.traffic1, van.traffic2 })
		{
			car.SetActive(true);
			car.AddComponent<Animation>().enabled = false;
			car.AddComponent<CharterScript>().enabled = false;
		}
		GameObject detector = Spot("dect1", true);
		Run(0.1f);

		Enter(van, detector);
		// The detector's collider is turned off on contact, so it triggers a single stop.
		Assert.False(detector.GetComponent<BoxCollider>().enabled);
		Run(0.3f);
		Assert.True(van.traffic.GetComponent<Animation>().enabled && van.traffic2.GetComponent<CharterScript>().enabled);
		Assert.True(van.stop_sprite.activeSelf);
		Assert.False(ControlsShown(van));
		// Each digit shows for 1.5 s, a 7.5 s countdown. Then go shows for 1 s, after which the
		// stop sign and all three traffic cars vanish and the van is released.
		foreach (GameObject count in new[] { van.five, van.four, van.three, van.two, van.one })
		{
			Assert.True(count.activeSelf);
			Run(1.5f);
			Assert.False(count.activeSelf);
		}
		Assert.True(van.go.activeSelf);
		Run(1);
		Assert.False(van.go.activeSelf || van.stop_sprite.activeSelf || van.traffic.activeSelf || van.traffic1.activeSelf || van.traffic2.activeSelf);
		Assert.True(ControlsShown(van));
		Assert.False(van.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void TheAdSdkConfigCallStartsTheAdsWithItsDataOrWithNone()
	{
		TargetDetection2 van = SchoolVanLevel.Build();
		spritRender missions = Make("missions").AddComponent<spritRender>();
		// Success hands the config string to the ad start, and failure starts the ads with no
		// config. The van and the missions panel each log their own SDK name.
		van.NetworkCallSuccess("config-1");
		van.NetworkCallFailure("timeout");
		missions.NetworkCallSuccess("config-2");
		missions.NetworkCallFailure("timeout");
		Assert.Equal(new[] { "TenlogixAds start with config config-1", "TenlogixAds start with no config",
			"MelrovikAds start with config config-2", "MelrovikAds start with no config" },
			log.ToString().Trim().Split(System.Environment.NewLine));
	}
}
