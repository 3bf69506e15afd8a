/*
 * Turns each trigger contact of the player's vehicle into game state. Entering destination plays a
 * short intro, after which WalkTowardsCar returns control and reveals the next target. Other
 * contacts, except a few listed objects, count as bumps that cost lives, and traffic cars end the
 * mission. Hits on the thief cars or badGuy advance a per-level ladder of smoke and fire effects
 * and then start success, which opens the success dialog. Dialogs are reached through the
 * GameDialogs component on the camera tagged MainCamera, and the counters live in static fields
 * that Start resets.
 */
using UnityEngine;
using System.Collections;

public class targetDetection : MonoBehaviour
{
		/// <summary>
		/// Bump counter behind the life display; every ten bumps cost one life.
		/// </summary>
		public static int count;
		/// <summary>
		/// Static, so the initial 4 is set once per run; Start does not reset it, and it keeps its
		/// last value until the next bump recomputes it.
		/// </summary>
		public static int totalLife = 4;
		public GameObject destination;
		public GameObject policeMan;
		public GameObject thief;
		public GameObject map;
		public GameObject controls;
		public GameObject policeMan1;
		public GameObject policeMan2;
		public GameObject thief1;
		public GameObject thief2;
		public GameObject destination3;
		public GameObject sphereDest3;
		public GameObject sphereDest2;
		public GameObject body1;
		public GameObject body2;
		public GameObject police;
		public GameObject thiefCar;
		public GameObject thiefCar2;
		public GameObject anotherThief;
	    public GameObject thiefcarbody1;
		/// <summary>
		/// Life icons; after each bump the first totalLife entries are active and the rest hidden.
		/// </summary>
		public GameObject[] life;
		public AudioClip collis;
		public Transform Targetthiefcar1;
		public GameObject trafic_car1;
		public GameObject trafic_car2;
		public GameObject trafic_car3;
		public GameObject trafic_car4;
		public GameObject trafic_car5;
		public GameObject explosion;
		public GameObject camera;
		public GameObject smallExplosion;
		public GameObject smoke;
		public GameObject smallExplosion1;
		public GameObject smoke1;
		public GameObject badGuy;
		public GameObject largeflames;
		public GameObject sparks;
		public GameObject Detailedsmoke;
		public GameObject smoketrail;
		public GameObject fluffysmokelarge;
		public GameObject fluffysmoke;
		/// <summary>
		/// Counted hits on the thief cars, shared by the thiefCar ladder and the thiefCar2 branch;
		/// it drives which effects show.
		/// </summary>
		public static int carHit;
		/// <summary>
		/// Gate for thiefCar hits: false right after a counted hit, so further contacts during the
		/// same crash add nothing.
		/// </summary>
		bool checkcarhit;
		/// <summary>
		/// Keeps thiefCar2 from starting success more than once.
		/// </summary>
		bool thiefcar2hit;

		// Use this for initialization
		void Start ()
		{
				// Static fields outlive a scene reload, so both counters are cleared here for each
				// new run.
				carHit = 0;
				count = 0;
				checkcarhit = true;
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Rearms the gate once this object is more than 5 units from Targetthiefcar1, so
				// backing off and ramming again counts as a new hit.
				if (CalculateDistance (transform.position, Targetthiefcar1.position) > 5.0f && !checkcarhit) {
						checkcarhit = true;
				}
		}

		/// <summary>
		/// Every check below runs on its own, so one contact can match several branches, for
		/// example a traffic car counts as a bump and also fails the mission.
		/// </summary>
		void OnTriggerEnter (Collider col)
		{
				Debug.Log ("On Trigger Enter calls: " + col.collider.name);

				// Sparks show on any contact and showspark hides them one second later.
				sparks.SetActive (true);
				StartCoroutine ("showspark");
		if (col.collider.gameObject == destination) {
				// The intro: the figures walk to the car, then WalkTowardsCar hands play back.
				GetComponent<Rigidbody> ().isKinematic = true;
				map.SetActive (false);
				controls.SetActive (false);
				policeMan.SetActive (true);
				thief.SetActive (true);
				if(Application.loadedLevel==6){
				anotherThief.SetActive (true);
				}
				StartCoroutine("WalkTowardsCar");
								}
		

		
				// Any contact other than these four objects is a bump; the list does not exclude
				// traffic cars, thief cars or badGuy.
				if (col.collider.gameObject != destination && col.collider.gameObject != destination3 && col.collider.gameObject != police && col.collider.gameObject!= thiefcarbody1  ) {

				Debug.Log("Bump name: "+col.collider.name);

						count++;

						audio.PlayOneShot (collis);

						// Integer division steps lives down every ten bumps: count 9 keeps 4,
						// count 10 gives 3, count 40 gives 0.
						totalLife = 4 - count / 10;
						for (int i=0; i < life.Length; i++) {
								if (i < totalLife) {
					
										life [i].SetActive (true);
										Debug.Log (i+" true");
					
								} else {
					
										life [i].SetActive (false);
						
										Debug.Log (i+" false");
								}
				
				
						}
						// Compared by equality, so each bump while count is 40 to 49 calls
						// Dia_GameOver again.
						if (totalLife == 0) {
								GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_GameOver ();
						}
				}

				
				if (col.collider.gameObject == destination3) {
				}

				// Hitting any of the five traffic cars opens the game over dialog after one
				// second.
				if (col.collider.gameObject == trafic_car1 
			|| col.collider.gameObject == trafic_car2 			
			|| col.collider.gameObject == trafic_car3 
			|| col.collider.gameObject == trafic_car4 
			|| col.collider.gameObject == trafic_car5) {

			StartCoroutine("missionfailed");
				
		}

		// The damage ladder depends on Application.loadedLevel; each level needs a different
		// number of counted hits before the car explodes.
		if (col.collider.gameObject == thiefCar) {

						Debug.Log (carHit+ " carhitcounter");
			// Copied before the branches below may hide the car; the explosion is spawned at this
			// point.
			Vector3 pos=new Vector3(thiefCar.transform.position.x,thiefCar.transform.position.y,thiefCar.transform.position.z);
							// Only counted while the gate is open; Update reopens it after the two
							// objects separate.
							if (checkcarhit) {
										carHit++;
										checkcarhit = false;
								}
				// Level 3: a counted hit of 0 keeps the smoke trail, 2 shows detailed smoke and 3
				// a small explosion with smoke.
				if(Application.loadedLevel==3){
				if (carHit <= 0) {
														smoketrail.SetActive (true);
			
												}
												// At carHit 1 this block and the next both run, so
												// fluffysmoke ends inactive and fluffysmokelarge
												// active.
												if (carHit > 0 && carHit <= 1) {
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (true);
												}
												if (carHit > 0 && carHit <= 1) {
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (true);
			 
												}
												if (carHit > 1 && carHit <= 2) {
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (false);
														Detailedsmoke.SetActive (true);
												}
												// At carHit 3 this block and the next both run,
												// leaving largeflames inactive and smallExplosion
												// with smoke active.
												if (carHit > 2 && carHit <= 3) {
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (false);
														Detailedsmoke.SetActive (false);
														largeflames.SetActive (true);
												}

												if (carHit > 2 && carHit <= 3) {
																						smoketrail.SetActive (false);
																						fluffysmoke.SetActive (false);
																						fluffysmokelarge.SetActive (false);
																						Detailedsmoke.SetActive (false);
																						largeflames.SetActive (false);
																						smallExplosion.SetActive (true);
																						smoke.SetActive (true);
												}

												// The fourth counted hit destroys the car: the
												// explosion spawns, its marker and driving script
												// are switched off, the car is hidden and success
												// starts.
												if (carHit >= 4) {
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (false);
														Detailedsmoke.SetActive (false);
														largeflames.SetActive (false);
														smallExplosion.SetActive (true);
														smoke.SetActive (true);
													
														// Instantiate Explosion Control
														
														
														Instantiate (explosion, pos , camera.gameObject.transform.rotation);
														sphereDest2.SetActive (false);
														thiefCar.GetComponent<CharterScript> ().enabled = false;			
														
										thiefCar.SetActive(false);
														StartCoroutine("success");
														// Freezing the player's rigidbody stops it driving
														// on while the success dialog is pending.
														GetComponent<Rigidbody> ().isKinematic = true;
														
													
												}
						}




						// Level 5 advances one stage per hit from 1 to 5; at 6 no block matches
						// and the effects stay, so the seventh hit destroys the car.
						if(Application.loadedLevel==5){
						
							if (carHit <= 0) {
								smoketrail.SetActive (true);
								
							}
							if (carHit > 0 && carHit <= 1){
								smoketrail.SetActive (false);
								fluffysmoke.SetActive (true);
							}
							if (carHit > 1 && carHit <= 2){	
								smoketrail.SetActive (false);
								fluffysmoke.SetActive (false);
								fluffysmokelarge.SetActive (true);
								
							}
							if (carHit > 2 && carHit <= 3){	
								smoketrail.SetActive (false);
								fluffysmoke.SetActive (false);
								fluffysmokelarge.SetActive (false);
								Detailedsmoke.SetActive (true);
							}
							if (carHit >3 && carHit <= 4){	
								smoketrail.SetActive (false);
								fluffysmoke.SetActive (false);
								fluffysmokelarge.SetActive (false);
								Detailedsmoke.SetActive (false);
								largeflames.SetActive (true);	
							}
							
							if (carHit > 4 && carHit <= 5){	
								smoketrail.SetActive (false);
								fluffysmoke.SetActive (false);
								fluffysmokelarge.SetActive (false);
								Detailedsmoke.SetActive (false);
								largeflames.SetActive (false);
								smallExplosion.SetActive (true);
								smoke.SetActive (true);										
								
							}			
							
							// Strictly greater than 6, so a carHit of exactly 6 never reaches this
							// block.
							if (carHit >6) {
								smoketrail.SetActive (false);
								fluffysmoke.SetActive (false);
								fluffysmokelarge.SetActive (false);
								Detailedsmoke.SetActive (false);
								largeflames.SetActive (false);
								smallExplosion.SetActive (true);
								smoke.SetActive (true);
								// Instantiate Explosion Control		
								
								Instantiate (explosion, pos, camera.gameObject.transform.rotation);
								sphereDest2.SetActive (false);
								thiefCar.GetComponent<CharterScript> ().enabled = false;			
								
								thiefCar.SetActive(false);
								StartCoroutine("success");
								GetComponent<Rigidbody> ().isKinematic = true;
								
								
							}
							
						}

									
						// Level 4 matches level 3 for hits 1 to 3, shows the small explosion at 4,
						// changes nothing at 5 and destroys the car on the sixth hit.
						if(Application.loadedLevel==4){
												
												if (carHit <= 0) {
														smoketrail.SetActive (true);
														
												}
												if (carHit > 0 && carHit <= 1){
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (true);
												}
												if (carHit > 0 && carHit <= 1) {
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (true);
														
												}
												if (carHit > 1 && carHit <= 2){	
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (false);
														Detailedsmoke.SetActive (true);
												}
									
												if (carHit > 2 && carHit <= 3){	
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (false);
														Detailedsmoke.SetActive (false);
														largeflames.SetActive (true);	
												}			
									
												if (carHit > 3 && carHit <= 4){	
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (false);
														Detailedsmoke.SetActive (false);
														largeflames.SetActive (false);
														smallExplosion.SetActive (true);
														smoke.SetActive (true);										
														
												}			
									
												if (carHit >5) {
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (false);
														Detailedsmoke.SetActive (false);
														largeflames.SetActive (false);
														smallExplosion.SetActive (true);
														smoke.SetActive (true);
														// Instantiate Explosion Control		
														
														Instantiate (explosion, pos, camera.gameObject.transform.rotation);
														sphereDest2.SetActive (false);
														thiefCar.GetComponent<CharterScript> ().enabled = false;			
														
														thiefCar.SetActive(false);
														StartCoroutine("success");
														GetComponent<Rigidbody> ().isKinematic = true;
														
														
												}
										}


						// Level 6 changes effects only at odd counts 1, 3, 5, 7 and 9; even counts
						// match no block, and the tenth hit destroys the car.
						if(Application.loadedLevel==6){
												
												if (carHit <= 0) {
														smoketrail.SetActive (true);
														
												}
												if (carHit > 0 && carHit <= 1){
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (true);
												}
												if (carHit > 2 && carHit <= 3){	
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (true);
												}
										
										
												if (carHit > 4 && carHit <= 5){	
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (false);
														Detailedsmoke.SetActive (true);
												}			
										
												if (carHit > 6 && carHit <= 7){	
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (false);
														Detailedsmoke.SetActive (false);
														largeflames.SetActive (true);								
														
												}			
										
														if (carHit > 8 && carHit <= 9){	
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (false);
														Detailedsmoke.SetActive (false);
														largeflames.SetActive (false);
														smallExplosion.SetActive (true);
														smoke.SetActive (true);										
														
												}			
											
												// Reached from carHit 10 upward; with the car
												// hidden, no further contact with it is expected.
												if (carHit >9) {
														smoketrail.SetActive (false);
														fluffysmoke.SetActive (false);
														fluffysmokelarge.SetActive (false);
														Detailedsmoke.SetActive (false);
														largeflames.SetActive (false);
														smallExplosion.SetActive (true);
														smoke.SetActive (true);
														// Instantiate Explosion Control		
														
														Instantiate (explosion, pos, camera.gameObject.transform.rotation);
														sphereDest2.SetActive (false);
														thiefCar.GetComponent<CharterScript> ().enabled = false;			
														
														thiefCar.SetActive(false);
														StartCoroutine("success");
														GetComponent<Rigidbody> ().isKinematic = true;
														
														
												}
										}

				}

				// Shares carHit with thiefCar and skips the checkcarhit gate, so every contact
				// before the 2.5 second Destroy adds one and spawns another explosion. The first
				// contact, which destroys the car, starts success once, whatever carHit holds.
				if (col.collider.gameObject == thiefCar2) {
						
						carHit = carHit + 1;
						Vector3 pos=new Vector3(thiefCar2.transform.position.x,thiefCar2.transform.position.y,thiefCar2.transform.position.z);
						Instantiate (explosion, pos, camera.gameObject.transform.rotation);
						smallExplosion1.SetActive (true);
						smoke1.SetActive (true);
						sphereDest3.SetActive (false);
						thiefCar2.GetComponent<CharterScript> ().enabled = false;
						Destroy (thiefCar2, 2.5f);

						if(!thiefcar2hit){
						thiefcar2hit = true;
						StartCoroutine("success");
						}
					
							}

				// This branch has no gate, so every contact restarts the animation and starts
				// another success coroutine.
				if (col.collider.gameObject == badGuy) {

						badGuy.animation.Play("Take 0011");

						// Stopping its CharterScript halts badGuy before the player is frozen and
						// the dialog opens.
						badGuy.GetComponent<CharterScript> ().enabled = false;

						GetComponent<Rigidbody> ().isKinematic = true;

						StartCoroutine("success");

					
								
				}

				


		}





		/// <summary>
		/// Ends the intro started on reaching destination; the 4.5 second wait is the time the
		/// figures stay on screen.
		/// </summary>
		IEnumerator WalkTowardsCar ()
		{


				yield return new WaitForSeconds (4.5f);


				policeMan.SetActive (false);
				thief.SetActive (false);
				if(Application.loadedLevel==6){
				anotherThief.SetActive (false);
				}
				map.SetActive (true);
				controls.SetActive (true);

				// Lets the player drive again; the freeze was set when destination was reached.
				GetComponent<Rigidbody> ().isKinematic = false;

				// Reveals the next target and its marker sphere, which the thiefCar2 branch hides
				// again on a hit.
				destination3.SetActive (true);	
				sphereDest3.SetActive (true);
		
		}

		/// <summary>
		/// Waits one second so the explosion or animation plays before the success dialog covers
		/// it.
		/// </summary>
		IEnumerator success ()
		{ 
				
				
				yield return new WaitForSeconds (1f);
				
				
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		}




		
		/// <summary>
		/// Same one second delay before the game over dialog after a traffic collision.
		/// </summary>
		IEnumerator missionfailed ()
		{ 
				
				yield return new WaitForSeconds (1f);
				
				
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_GameOver ();
				
				
		}

		/// <summary>
		/// Overlapping runs each turn sparks off one second after their own start, so the first to
		/// finish hides them.
		/// </summary>
		IEnumerator showspark ()
		{
				yield return new WaitForSeconds (1f);
				sparks.SetActive (false);

		}

		/// <summary>
		/// Straight-line distance in world units, used by Update for the 5 unit rearm check.
		/// </summary>
		public float CalculateDistance (Vector3 position, Vector3 target)
		{
				return Vector3.Distance (position, target);
		}
	

}
