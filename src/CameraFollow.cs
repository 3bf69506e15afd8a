using UnityEngine;

/// <summary>
/// The main camera's follow: keeps its offset to the followed transform and looks at it. SetTar
/// follows the figure on foot, SetTar2 the vehicle now driven, ChangeTarget the dumper.
/// </summary>
public class CameraFollow : MonoBehaviour {
	public Transform target;
	public Transform pizzaboy;
	public Transform vehicle;
	public Transform dumper;
	public Vector3 offset = new Vector3(0, 5, -10);

	void Update () {
		if (target)
		{
			transform.position = target.position + offset;
			transform.LookAt(target);
		}
	}

	void SetTar () {
		target = pizzaboy;
	}

	void SetTar2 () {
		target = vehicle;
	}

	void ChangeTarget () {
		target = dumper;
	}
}
