/*
 * Shows only the vehicle in exc whose index equals the saved "choice" preference. ChangeCar passes
 * driving to the dumper by disabling CarController and Rotation on the other entries and enabling
 * them on the dumper.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour {

	public GameObject excavator1;
	public GameObject excavator2;
	public GameObject dumper;
	public GameObject[] exc;
	// Use this for initialization
	void Start () {
		ActiveExc();
		GetComponent<AudioListener>().enabled=true;
	}
	public void ActiveExc(){
				
		for(int i=0;i<exc.Length;i++)
		{

			// A choice outside 0 to exc.Length - 1 leaves every entry inactive.
			if(i==PlayerPrefs.GetInt("choice"))
			{
				exc[i].SetActive(true);
			}
			else
			{
				exc[i].SetActive(false);
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
	public void ChangeCar()
	{
		for(int i=0;i<exc.Length;i++)
		{
			
			if(i!=PlayerPrefs.GetInt("choice"))
			{
				exc[i].GetComponent<CarController>().enabled=false;
				exc[i].GetComponent<Rotation>().enabled=false;
			}
		}

		// Making the dumper non-kinematic lets physics move it.
		dumper.rigidbody.isKinematic=false;
		dumper.GetComponent<CarController>().enabled =true;
		dumper.GetComponent<CarController>().Default();
		dumper.GetComponent<Rotation>().enabled =true;
	}
	public void ApplyBreaks(bool a){
		excavator1.SendMessage("ApplyBreaks");
		dumper.SendMessage("ApplyBreaks");
	}
}
