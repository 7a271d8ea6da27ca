/*
 * Spins the child named MainRotor about its local Y axis at 100 degrees per second.
 */
using UnityEngine;

public class LoseHelicopter : MonoBehaviour {
	
	protected GameObject mainRotor;
	
	void Start () {
		mainRotor = transform.FindChild("MainRotor").gameObject;
	}
	
	void Update () {
		float rotorSpeed = 100.0f;
		
		mainRotor.transform.Rotate(0.0f, rotorSpeed * Time.deltaTime, 0.0f);
	}
}
