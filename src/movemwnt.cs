using UnityEngine;

/// <summary>
/// Moves a figure of a van scene toward Target at speed.
/// </summary>
public class movemwnt : MonoBehaviour {
	public Transform Target;
	public float speed;

	void Update () {
		transform.position = Vector3.MoveTowards(transform.position, Target.position, speed * Time.deltaTime);
	}
}
