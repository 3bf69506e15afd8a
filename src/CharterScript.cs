using UnityEngine;

/// <summary>
/// Moves a traffic car, thief car or figure through its path points in turn at speed, facing the
/// point ahead; it stops at the last one.
/// </summary>
public class CharterScript : MonoBehaviour {
	public Transform[] path = new Transform[0];
	public float speed;
	int next;

	void Update () {
		if (next < path.Length)
		{
			transform.LookAt(path[next]);
			transform.position = Vector3.MoveTowards(transform.position, path[next].position, speed * Time.deltaTime);
			if (transform.position == path[next].position)
			{
				next++;
			}
		}
	}
}
