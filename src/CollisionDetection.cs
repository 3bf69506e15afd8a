/*
 * Logs hits from this object's CharacterController on a collider named "schoolBoy", and has a
 * coroutine that turns the controls object back on after three seconds.
 */
using UnityEngine;
using System.Collections;

public class CollisionDetection : MonoBehaviour {

	public GameObject controls;
	public GameObject sp;
	private int first_level = 25;
	private int fourth_level = 50;
	private int seventh_level = 75;


	public GameObject[] cashAnim;
	public TextMesh tmCash;
	public TextMesh score;

	/// <summary>
	/// Static, so all instances share it; each Start sets it back to false.
	/// </summary>
	static bool val = false;
	void Start () {
		val = false;
	}
	

	void Update () {
	


	}

	void OnControllerColliderHit(ControllerColliderHit hit){
		if(hit.collider.name == "schoolBoy"){
			Debug.Log (hit.collider.name);
		}
	}






	/// <summary>
	/// Runs only through StartCoroutine; a plain call does nothing.
	/// </summary>
	IEnumerator stop()
	{
		yield return new WaitForSeconds (3);
		controls.SetActive (true);

	}

}
