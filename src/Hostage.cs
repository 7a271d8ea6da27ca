/*
 * Adds no behaviour, because its Start and Update are both empty.
 */
using UnityEngine;

public class Hostage : MonoBehaviour {
	
	void Start () {
	
	}

	void Update () {
	
	}
	
}
