using UnityEngine;

/// <summary>
/// On the crane; the game's code only switches it on.
/// </summary>
public class Detection2 : MonoBehaviour {
}
