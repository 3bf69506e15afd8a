using UnityEngine;

/// <summary>
/// Drives the vehicle along its facing by the "Vertical" axis times enginePower. ApplyBreaks holds
/// it until Default restores the starting enginePower and releases the brakes.
/// </summary>
public class CarController : MonoBehaviour {
	public float enginePower;
	float startPower;
	bool braking;

	void Awake () {
		startPower = enginePower;
	}

	void Update () {
		if (!braking)
		{
			transform.position = transform.position + transform.rotation * Vector3.forward * (Input.GetAxis("Vertical") * enginePower * Time.deltaTime);
		}
	}

	public void ApplyBreaks () {
		braking = true;
	}

	public void Default () {
		enginePower = startPower;
		braking = false;
	}
}
