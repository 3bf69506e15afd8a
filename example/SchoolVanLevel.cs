// Does the engine's part of loading the school van level, which Unity does from the level's scene:
// creates the objects with the game's real components, wired as the editor would, runs frames at a
// fixed step and sends the van's OnTriggerEnter for each parking spot in turn, as the physics would
// when the van drives in. What it prints is the game's own log.
using UnityEngine;

public static class SchoolVanLevel
{
	const float Step = 0.05f;

	static GameObject Make(string name, bool active, float x, float z)
	{
		GameObject o = new GameObject(name);
		o.SetActive(active);
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	static GameObject Spot(string name, bool on, float x, float z)
	{
		GameObject spot = Make(name, true, x, z);
		spot.AddComponent<BoxCollider>().enabled = on;
		return spot;
	}

	/// <summary>The van, the three parking spots of the route Parking2, Parking, Parking1, and what they show.</summary>
	public static TargetDetection2 Build()
	{
		GameObject van = Make("van", true, 0, 0);
		van.AddComponent<Rigidbody>();
		van.AddComponent<Rotation>();
		TargetDetection2 route = van.AddComponent<TargetDetection2>();
		GameObject parking2 = Spot("Parking2", true, 0, 40);
		GameObject parking = Spot("Parking", false, 30, 60);
		GameObject parking1 = Spot("Parking1", false, 60, 20);
		route.parkingRef2 = Make("parkingRef2", true, 2, 41);
		route.parkingRef = Make("parkingRef", true, 32, 61);
		route.parkingRef1 = Make("parkingRef1", true, 62, 21);
		route.time = Make("time", true, -8, 0);
		route.pause = Make("pause", true, -8, 1);
		route.brake = Make("brake", true, 8, -1);
		route.gear = Make("gear", true, 8, 0);
		route.race = Make("race", true, 8, 1);
		route.lives = new GameObject[5];
		for (int i = 0; i < 5; i++)
			route.lives[i] = Make("life" + i, true, i, 5);
		route.arrow = Make("arrow", true, 0, 2);
		route.arrow.AddComponent<TargetPod2>().arrowTarget = parking2;
		route.arrow.AddComponent<TargetPod>().arrowTarget = parking;
		route.arrow.AddComponent<TargetPod1>().arrowTarget = parking1;
		route.arrow.GetComponent<TargetPod>().enabled = false;
		route.arrow.GetComponent<TargetPod1>().enabled = false;
		GameObject[] children = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			children[i] = Make("s" + (i + 1), true, -5 + 2 * i, 45);
			children[i].AddComponent<Animation>().enabled = false;
			movemwnt walk = children[i].AddComponent<movemwnt>();
			walk.enabled = false;
			walk.Target = route.parkingRef2.transform;
			walk.speed = 2;
		}
		route.s1 = children[0];
		route.s2 = children[1];
		route.s3 = children[2];
		route.s4 = children[3];
		route.s5 = children[4];
		route.s6 = children[5];
		route.sb = Make("sb", false, 32, 62);
		route.sg = Make("sg", false, 62, 22);
		route.success = Make("success", false, 0, 0);
		return route;
	}

	static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += Step)
			PlayerLoop.Frame(Step);
	}

	static void Main()
	{
		Application.loadedLevel = 2;
		TargetDetection2 route = Build();
		foreach (string name in new[] { "Parking2", "Parking", "Parking1" })
		{
			Collider spot = GameObject.Find(name).GetComponent<BoxCollider>();
			while (!spot.enabled)
				Run(Step);
			Run(1);
			route.gameObject.SendMessage("OnTriggerEnter", spot);
		}
		Run(5);
		Debug.Log("Success panel shown: " + route.success.activeSelf);
		Debug.Log("Saved LevelOpen: " + PlayerPrefs.GetInt("LevelOpen"));
	}
}
