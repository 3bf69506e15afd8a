/*
 * Runs a parking-route sequence for the object this component sits on, driven by the trigger
 * colliders it enters. Entering a "ParkingN" trigger snaps the object's x, z and rotation to the
 * matching reference object and starts a coroutine found by name. Entering "dect1" or "dect2"
 * disables that trigger and starts a traffic countdown. Each coroutine raises
 * TimeController.isGamePaused, hides the visible life icons and the HUD objects, and freezes
 * "van". After a timed display it restores all of these. The spot coroutines then hand the arrow
 * to the next TargetPod component and open the next spot's collider, so spots are taken in order
 * Parking2, Parking, Parking1 or Parking5, Parking4, Parking3; the last spot ends the level.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Also overrides the network callbacks of GssAdSdk.GSSNetworkHandlerDelegate, forwarding their
/// result to the ad SDK's init.
/// </summary>
public class TargetDetection2 : GssAdSdk.GSSNetworkHandlerDelegate
	{
		public GameObject sb;
		public GameObject sg;
		public GameObject sg1;
		public GameObject sb1;
		/// <summary>
		/// The object takes x, z and rotation from these but keeps its own y; parkingRef pairs with
		/// the trigger "Parking" and parkingRefN with "ParkingN".
		/// </summary>
		public GameObject parkingRef;
		public GameObject parkingRef1;
		public GameObject parkingRef2;
		public GameObject parkingRef3;
		public GameObject parkingRef4;
		public GameObject parkingRef5;
		public GameObject time;
		public GameObject pause;
		public GameObject brake;
		public GameObject gear;
		public GameObject race;
		/// <summary>
		/// Needs at least five entries, because every coroutine reads indices 0 to 4
		/// unconditionally; with fewer, the coroutine throws partway and the HUD is not restored.
		/// </summary>
		public GameObject[] lives;
		public GameObject s1;
		public GameObject s2;
		public GameObject s3;
		public GameObject s4;
		public GameObject s5;
		public GameObject s6;
		public GameObject success;
		public GameObject arrow;
		public GameObject traffic;
		public GameObject traffic1;
		public GameObject traffic2;
		public GameObject traffic3;
		public GameObject traffic4;
		public GameObject traffic5;
		/// <summary>
		/// Shown one at a time by stop2 and stop4, five to one for 1.5 s each and then go for 1 s.
		/// </summary>
		public GameObject stop_sprite;
		public GameObject go;
		public GameObject five;
		public GameObject four;
		public GameObject three;
		public GameObject two;
		public GameObject one;
		/// <summary>
		/// Only used by stop, and only when the loaded level index is 7.
		/// </summary>
		public GameObject snow_alert;
		public GameObject snow;
		void Start()
		{
		}


		void Update ()
		{
		}
		/// <summary>
		/// The name checks are separate ifs, so each branch is tested, but a collider has one name
		/// and so starts at most one coroutine.
		/// </summary>
		void OnTriggerEnter(Collider col)
		{
			if (col.collider.name == "Parking2")
			{
			// y comes from this object, so the snap moves it only horizontally, onto the spot.
			transform.position = new Vector3(parkingRef2.transform.position.x, transform.position.y, parkingRef2.transform.position.z);
			transform.rotation = parkingRef2.transform.rotation;
			// StartCoroutine with a string finds the method by name at run time, so renaming a
			// coroutine method stops it from starting without a compile error.
			StartCoroutine ("stop");
			}
		if (col.collider.name == "Parking1")
		{
			transform.position = new Vector3(parkingRef1.transform.position.x, transform.position.y, parkingRef1.transform.position.z);
			transform.rotation = parkingRef1.transform.rotation;
			sg.SetActive(true);
			StartCoroutine ("stop3");
		}
		if (col.collider.name == "Parking")
		{
			transform.position = new Vector3(parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
			transform.rotation = parkingRef.transform.rotation;
			StartCoroutine ("stop1");
		}
		if( col.collider.name == "Parking3")
		{
			transform.position = new Vector3(parkingRef3.transform.position.x, transform.position.y, parkingRef3.transform.position.z);
			transform.rotation = parkingRef3.transform.rotation;
			sg1.SetActive(true);
			StartCoroutine ("stop5");
		}
		if (col.collider.name == "Parking4")
		{
			transform.position = new Vector3(parkingRef4.transform.position.x, transform.position.y, parkingRef4.transform.position.z);
			transform.rotation = parkingRef4.transform.rotation;
			sb1.SetActive(true);
			StartCoroutine ("stop44");
		}
		if (col.collider.name == "Parking5")
		{
			
			transform.position = new Vector3(parkingRef5.transform.position.x, transform.position.y, parkingRef5.transform.position.z);
			transform.rotation = parkingRef5.transform.rotation;
			// s4 to s6 are activated here; after the 0.1 s delay, stop66 enables their Animation
			// and movemwnt components.
			s4.SetActive(true);
			s5.SetActive(true);
			s6.SetActive(true);
			StartCoroutine("stop66");
		}
		// Each dect trigger disables its own BoxCollider before starting its countdown, so driving
		// through it again does not restart it; GameObject.Find looks the trigger up by name among
		// active objects.
		if (col.collider.name == "dect1" || col.collider.name == "dect2")
		{
			if(col.collider.name == "dect1")
			{
				GameObject.Find("dect1").GetComponent<BoxCollider>().enabled = false;
				StartCoroutine("stop2");
			}
			else if(col.collider.name =="dect2")
			{
				GameObject.Find("dect2").GetComponent<BoxCollider>().enabled = false;
				StartCoroutine("stop4");
			}
		}
		// Logs every trigger entered, including names that match no branch.
		Debug.Log(col.collider.name);
		}
		/// <summary>
		/// Runs for "Parking2": about 0.1 s delay, then 2 s, plus another 2 s of snow alert on
		/// level 7, so about 2.1 s or 4.1 s in all.
		/// </summary>
		IEnumerator stop()
		{
			yield return new WaitForSeconds(.1f);
			TimeController.isGamePaused = true;
			// index records which of the five life icons were visible, so that only those come
			// back. For example, with icons 0 to 2 visible, index becomes {1,1,1,0,0} and icons 3
			// and 4 stay hidden afterwards.
			int i = 0;
			int[] index = new int[5];
			while (i < 5)
			{
				if(lives[i].activeSelf)
				{
					lives[i].SetActive(false);
					index[i] = 1;
				}
				else{
					index[i] = 0;
				}
				i++;
			}
			pause.SetActive(false);
			brake.SetActive(false);
			gear.SetActive(false);
			race.SetActive(false);
			arrow.SetActive(false);
			// A kinematic Rigidbody is not moved by physics and Rotation is disabled, so "van"
			// holds still during the sequence; both are undone in reverse order at the end.
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = true;
			GameObject.Find("van").GetComponent<Rotation>().enabled = false;

			Debug.Log("This is the new target detection script");
		s1.GetComponent<Animation>().enabled = true;
		s1.GetComponent<movemwnt>().enabled = true;
		s2.GetComponent<Animation>().enabled = true;
		s2.GetComponent<movemwnt>().enabled = true;
		s3.GetComponent<Animation>().enabled = true;
		s3.GetComponent<movemwnt>().enabled = true;
		s4.GetComponent<Animation>().enabled = true;
		s4.GetComponent<movemwnt>().enabled = true;
		s5.GetComponent<Animation>().enabled = true;
		s5.GetComponent<movemwnt>().enabled = true;
		s6.GetComponent<Animation>().enabled = true;
		s6.GetComponent<movemwnt>().enabled = true;
		// WaitForSeconds counts scaled time, so these waits only finish while Time.timeScale is
		// above zero.
		yield return new WaitForSeconds(2);
			s1.SetActive(false);
			s2.SetActive(false);
			s3.SetActive(false);
			s4.SetActive(false);
			s5.SetActive(false);
			s6.SetActive(false);
			// Level 7 gets an extra step: snow is switched on and left on, while the alert is
			// shown for 2 s only.
			if (Application.loadedLevel == 7)
			{
				snow.SetActive(true);
				snow_alert.SetActive(true);
			yield return new WaitForSeconds(2);
				snow_alert.SetActive(false);
			}
			TimeController.isGamePaused = false;
			i = 0;
			while (i < 5)
			{
				if(index[i] == 1)
				{
					lives[i].SetActive(true);
				}
				i++;
			}
			pause.SetActive(true);
			brake.SetActive(true);
			gear.SetActive(true);
			race.SetActive(true);
			arrow.SetActive(true);
			GameObject.Find("van").GetComponent<Rotation>().enabled = true;
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = false;
			// The arrow switches from TargetPod2 to TargetPod, which aims at a different
			// arrowTarget for the next spot.
			arrow.GetComponent<TargetPod2>().enabled = false;
			arrow.GetComponent<TargetPod>().enabled = true;
			// Opening "Parking" and closing "Parking2" means the next spot is the only one of this
			// pair that can trigger, and the current spot cannot trigger again.
			GameObject.Find("Parking").GetComponent<BoxCollider>().enabled = true ;
			GameObject.Find("Parking2").GetComponent<BoxCollider>().enabled = false ;
		}
		/// <summary>
		/// Runs for "Parking": shows sb for 2 s, then hands the arrow from TargetPod to TargetPod1
		/// and opens "Parking1".
		/// </summary>
		IEnumerator stop1()
		{
			yield return new WaitForSeconds(.1f);
			TimeController.isGamePaused = true;
			int i = 0;
			int[] index = new int[5];
			while (i < 5)
			{
				if(lives[i].activeSelf)
				{
					lives[i].SetActive(false);
					index[i] = 1;
				}
				else{
					index[i] = 0;
				}
				i++;
			}
			pause.SetActive(false);
			brake.SetActive(false);
			gear.SetActive(false);
			race.SetActive(false);
			arrow.SetActive(false);
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = true;
			GameObject.Find("van").GetComponent<Rotation>().enabled = false;
			sb.SetActive(true);
			yield return new WaitForSeconds(2);
			sb.SetActive(false);

			TimeController.isGamePaused = false;
			i = 0;
			while (i < 5)
			{
				if(index[i] == 1)
				{
					lives[i].SetActive(true);
				}
				i++;
			}
			pause.SetActive(true);
			brake.SetActive(true);
			gear.SetActive(true);
			race.SetActive(true);
			arrow.SetActive(true);
			GameObject.Find("van").GetComponent<Rotation>().enabled = true;
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = false;
			arrow.GetComponent<TargetPod>().enabled = false;
			arrow.GetComponent<TargetPod1>().enabled = true;
		GameObject.Find("Parking1").GetComponent<BoxCollider>().enabled = true ;
		GameObject.Find("Parking").GetComponent<BoxCollider>().enabled = false ;
		}
		/// <summary>
		/// Runs for "dect1", about 8.7 s in all: 0.1 + 0.1 + 5 × 1.5 + 1. traffic gets both
		/// Animation and CharterScript enabled, while traffic1 and traffic2 get only CharterScript.
		/// </summary>
		IEnumerator stop2()
		{
			yield return new WaitForSeconds(.1f);
			print("In coroutine5");
			TimeController.isGamePaused = true;
			int i = 0;
			int[] index = new int[5];
			while (i < 5)
			{
				if(lives[i].activeSelf)
				{
					lives[i].SetActive(false);
					index[i] = 1;
				}
				else{
					index[i] = 0;
				}
				i++;
			}
			pause.SetActive(false);
			brake.SetActive(false);
			gear.SetActive(false);
			race.SetActive(false);
			arrow.SetActive(false);
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = true;
			GameObject.Find("van").GetComponent<Rotation>().enabled = false;
			traffic.GetComponent<Animation>().enabled = true;
			traffic.GetComponent<CharterScript>().enabled = true;
			Debug.Log("Car 1 moving");
			traffic1.GetComponent<CharterScript>().enabled = true;
			Debug.Log("Car 2 moving");
			traffic2.GetComponent<CharterScript>().enabled = true;
			yield return new WaitForSeconds(.1f);
			stop_sprite.SetActive(true);
			five.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			five.SetActive(false);
			four.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			four.SetActive(false);
			three.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			three.SetActive(false);
			two.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			two.SetActive(false);
			one.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			one.SetActive(false);
			go.SetActive(true);
			yield return new WaitForSeconds(1);
			go.SetActive(false);
			stop_sprite.SetActive(false);
			// The three traffic objects are deactivated once go has been shown, so they do not
			// stay in the scene.
			traffic.SetActive(false);
			traffic1.SetActive(false);
			traffic2.SetActive(false);
			// Unlike the spot coroutines, this one leaves the arrow and the parking colliders
			// unchanged, so the route continues where it was.
			TimeController.isGamePaused = false;
			i = 0;
			while (i < 5)
			{
				if(index[i] == 1)
				{
					lives[i].SetActive(true);
				}
				i++;
			}
			pause.SetActive(true);
			brake.SetActive(true);
			gear.SetActive(true);
			race.SetActive(true);
			arrow.SetActive(true);
			GameObject.Find("van").GetComponent<Rotation>().enabled = true;
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = false;
		}
		/// <summary>
		/// Runs for "Parking1", the last spot of the first route: shows sg for 2 s, then ends the
		/// level instead of resuming play.
		/// </summary>
		IEnumerator stop3()
		{
			yield return new WaitForSeconds(.1f);
			TimeController.isGamePaused = true;
			int i = 0;
			int[] index = new int[5];
			while (i < 5)
			{
				if(lives[i].activeSelf)
				{
					lives[i].SetActive(false);
					index[i] = 1;
				}
				else{
					index[i] = 0;
				}
				i++;
			}
			pause.SetActive(false);
			brake.SetActive(false);
			gear.SetActive(false);
			race.SetActive(false);
			arrow.SetActive(false);
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = true;
			GameObject.Find("van").GetComponent<Rotation>().enabled = false;
			sg.SetActive(true);
			yield return new WaitForSeconds(2);
			sg.SetActive(false);
			success.SetActive(true);
		ShowAdd ();

		// GetInt returns 0 when the key has never been set. For example, on level 5 with a stored
		// value of 3, the value becomes 4; with a stored value of 5 or more, it is left unchanged.
		if (PlayerPrefs.GetInt ("LevelOpen") < Application.loadedLevel) 
		{
			Debug.Log("something is going on 2");
			PlayerPrefs.SetInt ("LevelOpen", (Application.loadedLevel - 1));
			Debug.Log ("Level open: " + PlayerPrefs.GetInt ("LevelOpen"));
		}
			// Setting the time scale to 0 freezes scaled time, so the game stays stopped behind
			// the success screen. This coroutine has no waits after this point, so it still ends.
			Time.timeScale = 0;
		}
		/// <summary>
		/// Runs for "dect2": the same 8.7 s countdown as stop2, but only traffic3 is started and
		/// later deactivated.
		/// </summary>
		IEnumerator stop4()
		{
			yield return new WaitForSeconds(.1f);
			print("In coroutine5");
			TimeController.isGamePaused = true;
			int i = 0;
			int[] index = new int[5];
			while (i < 5)
			{
				if(lives[i].activeSelf)
				{
					lives[i].SetActive(false);
					index[i] = 1;
				}
				else{
					index[i] = 0;
				}
				i++;
			}
			pause.SetActive(false);
			brake.SetActive(false);
			gear.SetActive(false);
			race.SetActive(false);
			arrow.SetActive(false);
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = true;
			GameObject.Find("van").GetComponent<Rotation>().enabled = false;
			traffic3.GetComponent<Animation>().enabled = true;
			traffic3.GetComponent<CharterScript>().enabled = true;
			yield return new WaitForSeconds(.1f);
			stop_sprite.SetActive(true);
			five.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			five.SetActive(false);
			four.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			four.SetActive(false);
			three.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			three.SetActive(false);
			two.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			two.SetActive(false);
			one.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			one.SetActive(false);
			go.SetActive(true);
			yield return new WaitForSeconds(1);
			go.SetActive(false);
			stop_sprite.SetActive(false);
			traffic3.SetActive(false);
			TimeController.isGamePaused = false;
			i = 0;
			while (i < 5)
			{
				if(index[i] == 1)
				{
					lives[i].SetActive(true);
				}
				i++;
			}
			pause.SetActive(true);
			brake.SetActive(true);
			gear.SetActive(true);
			race.SetActive(true);
			arrow.SetActive(true);
			GameObject.Find("van").GetComponent<Rotation>().enabled = true;
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = false;
		}

		/// <summary>
		/// Coroutine for "Parking5", the second route's first spot: shaped like stop, with s4..s6
		/// and no snow.
		/// </summary>
		IEnumerator stop66()
		{
			yield return new WaitForSeconds(.1f);
			TimeController.isGamePaused = true;
			int i = 0;
			int[] index = new int[5];
			while (i < 5)
			{
				if(lives[i].activeSelf)
				{
					lives[i].SetActive(false);
					index[i] = 1;
				}
				else{
					index[i] = 0;
				}
				i++;
			}
			pause.SetActive(false);
			brake.SetActive(false);
			gear.SetActive(false);
			race.SetActive(false);
			arrow.SetActive(false);
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = true;
			GameObject.Find("van").GetComponent<Rotation>().enabled = false;
			s4.GetComponent<Animation>().enabled = true;
			s4.GetComponent<movemwnt>().enabled = true;
			s5.GetComponent<Animation>().enabled = true;
			s5.GetComponent<movemwnt>().enabled = true;
			s6.GetComponent<Animation>().enabled = true;
			s6.GetComponent<movemwnt>().enabled = true;
			yield return new WaitForSeconds(2);
			s4.SetActive(false);
			s5.SetActive(false);
			s6.SetActive(false);
			TimeController.isGamePaused = false;
			i = 0;
			while (i < 5)
			{
				if(index[i] == 1)
				{
					lives[i].SetActive(true);
				}
				i++;
			}
			pause.SetActive(true);
			brake.SetActive(true);
			gear.SetActive(true);
			race.SetActive(true);
			arrow.SetActive(true);
			GameObject.Find("van").GetComponent<Rotation>().enabled = true;
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = false;
			// The arrow switches from TargetPod3 to TargetPod4, and "Parking4" becomes the only
			// open spot of this pair.
			arrow.GetComponent<TargetPod3>().enabled = false;
			arrow.GetComponent<TargetPod4>().enabled = true;
			GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = true ;
			GameObject.Find("Parking5").GetComponent<BoxCollider>().enabled = false ;
		}
		/// <summary>
		/// Runs for "Parking4": shows sb1 for 2 s, then switches the arrow from TargetPod4 to
		/// TargetPod5 and opens "Parking3".
		/// </summary>
		IEnumerator stop44()
		{
			yield return new WaitForSeconds(.1f);
			TimeController.isGamePaused = true;
			int i = 0;
			int[] index = new int[5];
			while (i < 5)
			{
				if(lives[i].activeSelf)
				{
					lives[i].SetActive(false);
					index[i] = 1;
				}
				else{
					index[i] = 0;
				}
				i++;
			}
			pause.SetActive(false);
			brake.SetActive(false);
			gear.SetActive(false);
			race.SetActive(false);
			arrow.SetActive(false);
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = true;
			GameObject.Find("van").GetComponent<Rotation>().enabled = false;
			sb1.SetActive(true);
			yield return new WaitForSeconds(2);
			sb1.SetActive(false);

			TimeController.isGamePaused = false;
			i = 0;
			while (i < 5)
			{
				if(index[i] == 1)
				{
					lives[i].SetActive(true);
				}
				i++;
			}
			pause.SetActive(true);
			brake.SetActive(true);
			gear.SetActive(true);
			race.SetActive(true);
			arrow.SetActive(true);
			GameObject.Find("van").GetComponent<Rotation>().enabled = true;
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = false;
			arrow.GetComponent<TargetPod4>().enabled = false;
			arrow.GetComponent<TargetPod5>().enabled = true;
			GameObject.Find("Parking3").GetComponent<BoxCollider>().enabled = true ;
			GameObject.Find("Parking4").GetComponent<BoxCollider>().enabled = false ;
		}
		/// <summary>
		/// Last spot of the second route: ends the level as stop3 does.
		/// </summary>
		IEnumerator stop5()
		{
			yield return new WaitForSeconds(.1f);
			TimeController.isGamePaused = true;
			int i = 0;
			int[] index = new int[5];
			while (i < 5)
			{
				if(lives[i].activeSelf)
				{
					lives[i].SetActive(false);
					index[i] = 1;
				}
				else{
					index[i] = 0;
				}
				i++;
			}
			pause.SetActive(false);
			brake.SetActive(false);
			gear.SetActive(false);
			race.SetActive(false);
			arrow.SetActive(false);
			GameObject.Find("van").GetComponent<Rigidbody>().isKinematic = true;
			GameObject.Find("van").GetComponent<Rotation>().enabled = false;
			sg1.SetActive(true);
			yield return new WaitForSeconds(2);
			sg1.SetActive(false);
			success.SetActive(true);
			ShowAdd ();
			// Uses the same "LevelOpen" rule as stop3; the stored value rises to one less than the
			// loaded level index.
			if (PlayerPrefs.GetInt ("LevelOpen") < Application.loadedLevel)
			{
				PlayerPrefs.SetInt ("LevelOpen", (Application.loadedLevel - 1));
				Debug.Log ("Level open: " + PlayerPrefs.GetInt ("LevelOpen"));
			}
			Time.timeScale = 0;
		}

		/// <summary>
		/// Runs only on Android, where it makes the MoPubAds banner, reward-video and interstitial
		/// calls; on other platforms it does nothing.
		/// </summary>
		public void ShowAdd()
		{
			if(Application.platform == RuntimePlatform.Android)
			{
			MoPubAds.showBanner ();
			MoPubAds.showRewardVideo (MoPubAds._interstitialOnVideo);
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			Debug.Log("*** Chartboost Interstitial() Called  ");
			}

		}
		/// <summary>
		/// On failure, the SDK is initialised with null instead of the received data.
		/// </summary>
		public override void NetworkCallFailure (string errorMsg)
		{
			GssAdSdk.TenlogixAds.init(null);
		}

		public override void NetworkCallSuccess (string data)
		{
			GssAdSdk.TenlogixAds.init(data);
		}
	}
