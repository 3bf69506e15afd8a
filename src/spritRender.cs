/*
 * Shows the mission panel shortly after start: a coroutine waits 0.1 seconds, hides the controls,
 * swaps the camera's TimeController for GameDialogs and activates missions. Network callbacks pass
 * their result on to MelrovikAds.init.
 */
using UnityEngine;
using System.Collections;


using GssAdSdk;

public class spritRender : GSSNetworkHandlerDelegate
	{

		public GameObject missions;
		public GameObject controls;
	// Use this for initialization
	void Start () {

				StartCoroutine ("sprite_display");

		}
	
		// Update is called once per frame
		void Update () {
	
		}


IEnumerator sprite_display()
{

		yield return new WaitForSeconds(0.1f);

		controls.SetActive (false);
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled=false;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().enabled=true;
		missions.SetActive (true);

}


			/// <summary>
			/// On failure, init gets null in place of data.
			/// </summary>
			public override void NetworkCallFailure(string errorMsg)
		{
			MelrovikAds.init (null);
		}
		
		public override void NetworkCallSuccess(string data)
		{
			// process the data
			MelrovikAds.init (data);
		}

	}
