using UnityEngine;

/// <summary>
/// Moves toward Target at 1 unit per second. MoveTowards never overshoots.
/// </summary>
public class enem : MonoBehaviour {
	public Transform Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.MoveTowards(transform.position,Target.position,1.0f * Time.deltaTime);

	
	}
}
