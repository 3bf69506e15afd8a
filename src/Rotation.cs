using UnityEngine;

/// <summary>
/// Turns the vehicle about its up axis by the "Horizontal" axis.
/// </summary>
public class Rotation : MonoBehaviour {
	public float turnSpeed = 60;

	void Update () {
		transform.Rotate(0, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0);
	}
}
