/*
 * Moves this character toward Target at 5 units per second, facing it and playing "Take 0010".
 * Once within 1 unit, it enables CharterScript and TrafficCollision on the object tagged
 * "Tthiefcar1" and deactivates itself.
 */
using UnityEngine;

public class badguythiefwalk : MonoBehaviour {
    public Transform Target;
	private bool allowthiefmovement;


	// Use this for initialization
	void Start () {
		allowthiefmovement =true;
	}
	
	// Update is called once per frame
	void Update () {
	if(allowthiefmovement ==true){
			if(transform.position!=Target.position){
				animation.Play("Take 0010");
				transform.position = Vector3.MoveTowards(transform.position,Target.position,5 * Time.deltaTime);
				transform.LookAt(Target);
			}
		}
		if(	CalculateDistance(transform.position,Target.position)<1.0f)
		{
			animation.Play("Take 0010");
			Debug.Log("gangster reaches its destination");
			GameObject.FindWithTag("Tthiefcar1").GetComponent<CharterScript>().enabled=true;
			GameObject.FindWithTag("Tthiefcar1").GetComponent<TrafficCollision>().enabled=true;
			// Deactivating stops Update, so the car's scripts are enabled only once.
			gameObject.SetActive(false);
		}
			


	}

	public float CalculateDistance(Vector3 position, Vector3 target)
	{
		return Vector3.Distance(position,target);
	}


}
