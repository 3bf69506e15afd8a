using UnityEngine;

/// <summary>
/// On the getaway car; the game's code only switches it on.
/// </summary>
public class TrafficCollision : MonoBehaviour {
}
