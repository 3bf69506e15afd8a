/*
 * Moves this object toward Target at 5 units per second, facing it and playing ThiefRun. Once it
 * is within 1 unit, it plays ThiefIdle and enables CharterScript and TrafficCollision on the
 * object tagged "Tthiefcar1".
 */
using UnityEngine;

public class ThiefScript_totalgangster : MonoBehaviour 
{


	public Transform Target;

	bool allowthiefmovement;
	// Use this for initialization
	void Start () 
	{
		allowthiefmovement=true;
	}

	// Update is called once per frame
	void Update ()
		
	{
		if ( allowthiefmovement &&  transform.position !=  Target.position ) 
			{
				this.animation.Play("ThiefRun");
				transform.position = Vector3.MoveTowards(transform.position, Target.position, 5
			                                              * Time.deltaTime);
				transform.LookAt(Target);	
			}
			// This check also runs while moving; deactivating the object stops further Update
			// calls, so the handoff happens once.
			if(CalculateDistance(transform.position , Target.position)< 1)
			{
				this.animation.Play("ThiefIdle");
				Debug.Log("gangster reaches its destination");
			GameObject.FindWithTag("Tthiefcar1").GetComponent<CharterScript>().enabled = true;
			GameObject.FindWithTag("Tthiefcar1").GetComponent<TrafficCollision>().enabled = true;
				gameObject.SetActive(false);
			}
		
	}
	public float CalculateDistance(Vector3 position,Vector3 target)
	{
		return Vector3.Distance(position , target);
	}

}
