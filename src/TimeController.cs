/*
 * Runs a per-scene countdown and handles taps found by raycasting from cam. Each frame the
 * remaining time falls by Time.deltaTime unless isGamePaused is set. The first frame it is below
 * zero raises the times-up dialog, sets isTimeOver and sets Time.timeScale to 0. Taps on
 * buttonPaused pause the game, and taps on fixCrane start fixcran, which drops the roof after 2 s
 * and sets levelCompl. Taps on anything tagged "digger" bring up pizzaboy and controls.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour {
	
	public GameObject excavator1;
	public  GameObject dumper;
	public  GameObject fixCrane;
	public  GameObject fixAnim;
	public  GameObject roof;
	public  GameObject mycrane;
	public  GameObject pause_dialog;
	public  GameObject time;
	public  GameObject pause;
	public  GameObject brake;
	public  GameObject gear;
	public  GameObject race;
	public GameObject[] lives;
	public  TextMesh timeTM;
	public static int counter=1;
	public  float	timeToCompleteLevel ;
	public static bool isTimeOver;
	public static bool isGamePaused ;
	public GameObject buttonPaused;
	public GameObject diggerIcon;
	public GameObject pizzaboy;
	public GameObject controls;public Camera cam;
	private RaycastHit hit;
	private Ray ray;int[] timeToCompleteLevels={180,0,500,150,130,120,
120,100,550,550,500,100,100,160,150,140,130,120,120,120,120,120,120};	
	private static bool digCount;
	public static bool digCount2;
	public static bool  levelCompl;
	public GameObject gamecontrol;
	private bool checkIt;
	public GameObject wallCrane;
	public GameObject wallCrane2;
	// Use this for initialization
	void Start () {
		// Static fields keep their values across scene loads, so each one is reset here for the
		// new level.
		digCount=false;
		digCount2=false;
		levelCompl=false;
		// Seconds allowed come from the table by scene index: scene 0 gives 180 and scene 2 gives
		// 500, while a scene index past the table's 23 entries throws.
		timeToCompleteLevel=timeToCompleteLevels[Application.loadedLevel];
		checkIt=false;
		counter=1;
		TimeController.isTimeOver=false;	
		TimeController.isGamePaused =false;
	}
	
	// Update is called once per frame
	void Update () {
		// On Android the back key only shows pause_dialog; unlike the pause button, it leaves
		// isGamePaused and Time.timeScale as they are.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Application.platform == RuntimePlatform.Android){
				pause_dialog.SetActive(true);

			}

		}
		ray = cam.ScreenPointToRay(Input.mousePosition);
	
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray, out hit))
			{
	
				
				if(hit.collider.gameObject == buttonPaused)
				{
					Debug.Log("hit on Game paused bt");
					GetComponent<GameDialogs>().Dia_Paused(true);
					TimeController.isGamePaused =true;
					// With timeScale 0, Time.deltaTime is 0 and WaitForSeconds coroutines such as
					// fixcran stop advancing.
					Time.timeScale =0;



				}
				if(hit.collider.gameObject == fixCrane)
				{
					
				fixAnim.animation.Play();
					hit.collider.gameObject.SetActive(false);
					StartCoroutine("fixcran");
					
				}
		if(hit.collider.tag =="digger")
		{
			diggerIcon.SetActive(false);
			pizzaboy.SetActive(true);
			controls.SetActive(true);
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
		}
	
		}
		}


		// Counting stops once the value goes negative, so it rests just below zero instead of
		// running further down.
		if(timeToCompleteLevel>=0 && !isGamePaused)
		{
			timeToCompleteLevel-=Time.deltaTime;
			
		}
		
		if(timeToCompleteLevel<0 && !isTimeOver )
		{
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
			isTimeOver=true;
			Time.timeScale=0;
			
		}
		
		// The int cast truncates, so 179.6 shows as "179/180" in scene 0, and a resting value such
		// as -0.02 shows as "0".
		timeTM.text = ((int)timeToCompleteLevel).ToString() +"/"+ timeToCompleteLevels[Application.loadedLevel].ToString();
	}
	IEnumerator fixcran()
	{
		yield return new WaitForSeconds(2);
		roof.rigidbody.useGravity =true;
		// Detaching the roof lets its rigidbody fall under gravity instead of following its
		// parent.
		roof.transform.parent = null;
	 	levelCompl=true;
	}
	/// <summary>
	/// Waits 3 s and parents wallCrane to mycrane. It then sets the rigidbody non-kinematic,
	/// kinematic and non-kinematic again, 0.2 s apart, and lifts it 0.5 units before retargeting
	/// the camera and enabling driving with enginePower 25. diger2 repeats this with wallCrane2.
	/// </summary>
	IEnumerator diger()
	{
		yield return new WaitForSeconds(3);
		wallCrane.transform.parent = mycrane.transform;
		gamecontrol.SetActive(true);
		mycrane.GetComponent<Rigidbody>().isKinematic=false;
		yield return new WaitForSeconds(0.2f);
		mycrane.GetComponent<Rigidbody>().isKinematic=true;
		yield return new WaitForSeconds(0.2f);
		mycrane.GetComponent<Rigidbody>().isKinematic=false;
		mycrane.transform.position=new Vector3(mycrane.transform.position.x,mycrane.transform.position.y+0.5f,mycrane.transform.position.z);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
		mycrane.GetComponent<CarController>().enabled=true;
		mycrane.GetComponent<CarController>().enginePower=25;
		mycrane.GetComponent<Detection2>().enabled=true;
		mycrane.GetComponent<Rotation>().enabled=true;
	}
	IEnumerator diger2()
	{
		yield return new WaitForSeconds(3);
		wallCrane2.transform.parent = mycrane.transform;
		gamecontrol.SetActive(true);
		mycrane.GetComponent<Rigidbody>().isKinematic=false;
		yield return new WaitForSeconds(0.2f);
		mycrane.GetComponent<Rigidbody>().isKinematic=true;
		yield return new WaitForSeconds(0.2f);
		mycrane.GetComponent<Rigidbody>().isKinematic=false;
		mycrane.transform.position=new Vector3(mycrane.transform.position.x,mycrane.transform.position.y+0.5f,mycrane.transform.position.z);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
		mycrane.GetComponent<CarController>().enabled=true;
		mycrane.GetComponent<CarController>().enginePower=25;
		mycrane.GetComponent<Detection2>().enabled=true;
		mycrane.GetComponent<Rotation>().enabled=true;
	}
	IEnumerator Delay(float t){
		yield return new WaitForSeconds(t);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
		}


}
