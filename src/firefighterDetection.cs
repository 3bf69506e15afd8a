/*
 * Moves an officer through a two-step boarding sequence driven by CharacterController contacts.
 * The first contact with dummy snaps him beside destination1 and shows the door button. After a
 * tap has disabled that button's collider, a later contact opens the door and swaps the joystick
 * for car controls. It also turns on the police car, siren, map and guide spheres, and moves the
 * camera target with "SetTar2". Contact with badGuy ends the chase and calls the success dialog.
 */
using UnityEngine;
using System.Collections;

public class firefighterDetection : MonoBehaviour {
	public GameObject policeCar;
	public GameObject dummy;
	public GameObject doorButton;
	public GameObject joystick;
	public GameObject joystick1;
	public GameObject destination1;
	public GameObject carControls;
	public GameObject door;
	public GameObject policeMan;
	public GameObject destination2;
	public GameObject sphereCar ;
	public GameObject spherePolice;
	public GameObject sphereDest1;
	public GameObject sphereDest2;
	public GameObject sphereDest3;
	public GameObject life;
	public GameObject camera;
	public GameObject siren;
	public GameObject map;
	public GameObject button;
	public static int  count =0;
	public  GameObject badGuy;
	bool caught;

	// Use this for initialization
	void Start () {
		// count is static, so it is cleared on each scene load.
		count=0;

	}
	
	// Update is called once per frame
	void Update () {
		// A tap on the door button disables its collider, which lets the next contact with the
		// dummy take the officer into the car.
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			if (Input.GetMouseButtonDown(0) && hit.collider.gameObject == doorButton)
			{
				doorButton.GetComponent<BoxCollider>().enabled = false;
			}
		}
	}
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		Debug.Log("On Controller Collider Hit calls: "+hit.collider.name);

		if(hit.collider.gameObject==dummy)
		{
			Debug.Log("On Collision Enter calls: "+hit.collider.name);
			count++;
			
			// count only rises, so every contact after the first takes the else branch, which does
			// nothing until the door tap has happened.
			if( count==1)
			{
				animation.Stop();
				Debug.Log("Animation Played");
				// Only x and z come from destination1, so the officer keeps his own height.
				transform.position=new Vector3(destination1.transform.position.x,transform.position.y,destination1.transform.position.z);
				

				doorButton.SetActive(true);
				animation.Play("OfficerIdle");
			}
			else
			{
				
				if(doorButton.GetComponent<BoxCollider>().enabled==false)
				{
						// A turn of -450.5409 degrees about world Y leaves the door at the same
						// angle as -90.5409.
						door.transform.Rotate(0,-450.5409f,0, Space.World);
					
				joystick.SetActive(false);
				doorButton.SetActive(false);
				carControls.SetActive(true);
				// Some objects appear only in certain scenes: destination2 in scenes 3 and 6,
				// button in scene 4 and sphereDest3 in scene 7.
				if(Application.loadedLevel==3||Application.loadedLevel==6)
				{
					destination2.SetActive(true);
				}
				siren.SetActive(true);
				life.SetActive(true);
				camera.SetActive(true);
				map.SetActive(true);
				if(Application.loadedLevel==4)
				{
					button.SetActive(true);
				}
				sphereCar.SetActive(true);
				sphereDest1.SetActive(false);
				sphereDest2.SetActive(true);
				if(Application.loadedLevel==7)
				{
					sphereDest3.SetActive(true);
				}
				spherePolice.SetActive(false);
				policeCar.SetActive(true);
						dummy.SetActive(false);
						GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
				policeMan.SetActive(false);
				}
			}
		}

		// Catching the thief stops its CharterScript and freezes the officer's body. The success
		// dialog follows 2.5 s later, once, however many Moves touch him.
		if(hit.collider.gameObject==badGuy && !caught)
		{
			caught=true;
			Debug.Log("On Controller Collider Hit calls: "+hit.collider.name);
			joystick1.SetActive(false);

			badGuy.animation.Play("Take 0011");
			badGuy.GetComponent<CharterScript>().enabled=false;
			GetComponent<Rigidbody>().isKinematic=true;
			StartCoroutine("Success");
		}
		}

	IEnumerator Success(){
		yield return new WaitForSeconds(2.5f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
}
