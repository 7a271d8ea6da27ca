using UnityEngine;

/// <summary>
/// Marks infantry, which homing missiles skip.
/// </summary>
public class Soldier : MonoBehaviour {
	
}
