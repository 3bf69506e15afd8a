/*
 * Runs a two-entry vehicle selection screen: exnumber 1 is the free yellow model and 2 is the red
 * one at 5000. Each frame shows the entry's model, bar, price and buy button. Taps on colliders
 * named "left" and "right" step exnumber within 1 to 2, "select" loads the next scene and "buy"
 * pays for the red one. Progress is kept in the PlayerPrefs keys "Cash", "redtruckstatus" and
 * "choice", the last of which VehicleController reads.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour {
	private	Ray ray;
	private RaycastHit hit;
	private   int exnumber;

	public TextMesh price;

	public TextMesh cash;

	public GameObject red;
	
	public GameObject yellow;

	public GameObject buy;

	public GameObject cashdialog;

	public GameObject Okbutton;

	public GameObject yelowbusbar;

	public GameObject whitebusbar;
	AndroidJavaClass exitClass ;

	AndroidJavaObject exitClassObject ;

	public static bool selection = false;

	public GameObject t;

	public Material mat1;
	public Material mat2;
	bool isChanged=false;
	public Material[] materials;
	// Use this for initialization
	void Start () {
		
		selection=false;
		exnumber=1;
		// On Android only, this gets the Java object from the static "instance" call and asks it
		// to create the exit dialog; elsewhere both fields stay null.
		if(Application.platform == RuntimePlatform.Android){
			
			
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			
			exitClassObject.Call("CreateExitDialog");
			
		}


		Debug.Log( PlayerPrefs.GetInt("Cash"));
		cash.text=PlayerPrefs.GetInt("Cash")+"$";


	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp (KeyCode.Escape))
		{
			if(Application.platform == RuntimePlatform.Android){
				Application.LoadLevel(Application.loadedLevel-1);
			}
		}
		if(Input.GetKeyDown(KeyCode.Return))
		{
			if(isChanged)
			{
				// Return alternates slot 44 between the two materials, starting with mat2 because
				// isChanged begins false; the array needs at least 45 entries.
				materials[44]=mat1;
			}
			else
			{
				materials[44]=mat2;
			}
			isChanged=!isChanged;


		}
		// Writes "choice" as 1 every frame; the red truck's block below records 2 while it is
		// shown and owned.
		PlayerPrefs.SetInt("choice",1);
		Debug.Log("update");
		if(exnumber==1)
		{
			buy.SetActive(false);
			buy.SetActive(false);
			yellow.SetActive(true);
			yelowbusbar.SetActive(true);
			whitebusbar.SetActive(false);
			red.SetActive(false);
			price.text ="0$";
		}
		else if(exnumber==2)
		{
			yellow.SetActive(false);
			yelowbusbar.SetActive(false);
			red.SetActive(true);
			whitebusbar.SetActive(true);
			price.text ="5000$";
			// GetInt returns 0 for a missing key, so the red model counts as unowned until it is
			// bought.
			if(PlayerPrefs.GetInt("redtruckstatus")==0)
			buy.SetActive(true);
			else
			{
			buy.SetActive(false);
			PlayerPrefs.SetInt("choice",exnumber);
			}
		}	

		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit))
		{
			
			if (Input.GetMouseButtonDown(0))
			{
				Debug.Log(hit.collider.name);
				if(hit.collider.name=="left")
				{
					

					selection=true;
					Debug.Log("left click"+ selection);
					if(exnumber<2)
					exnumber++;
				}
				if(hit.collider.name=="right")
				{
					
					cashdialog.SetActive(false);
					selection=false;
					if(exnumber>1)
					{
						Debug.Log("right click"+ selection);
						exnumber--;
					}
				}
				if(hit.collider.name=="select")
				{
					Application.LoadLevel(Application.loadedLevel+1);
				}
				if(hit.collider.name=="okbutton")
				{
					Debug.Log("clickitok");
					cashdialog.SetActive(false);
				}
				if(hit.collider.name=="buy")
				{
				
					// Only entry 2, while unowned, can be bought. With Cash at 6000 the purchase
					// leaves 1000 and refreshes the label; below 5000 the cash dialog opens.
					if(exnumber>1)
					{
						if(exnumber==2)
						{
						if(PlayerPrefs.GetInt("redtruckstatus")==0)
							{
								if(PlayerPrefs.GetInt("Cash")>=5000)
								{
									PlayerPrefs.SetInt("redtruckstatus",1);
									PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")- 5000);
									cash.text=PlayerPrefs.GetInt("Cash")+"$";

								}
								else
								{
									cashdialog.SetActive(true);
								}
							}
						} 
					}
				}
			}

		}
	}
}
