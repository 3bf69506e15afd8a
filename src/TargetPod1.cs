/*
 * Every frame, turns this object's forward axis toward arrowTarget's position.
 */
using UnityEngine;

public class TargetPod1 : MonoBehaviour
{

	public GameObject arrowTarget;
	void Start()
	{
	}
	void Update ()
	{
		transform.LookAt (arrowTarget.transform);
	}
}
