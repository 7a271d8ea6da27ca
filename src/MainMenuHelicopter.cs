/*
 * Starts the land animation ten seconds in, then spins the main rotor about its local Y at 200
 * degrees per second and the tail rotor about its local X at 300.
 */
using UnityEngine;

public class MainMenuHelicopter : MonoBehaviour {
	
	protected GameObject body;
	protected GameObject mainRotor;
	protected GameObject tailRotor;
	protected GameObject leftMachineGun;
	protected GameObject rightMachineGun;
	
	void Start () {
		body = transform.FindChild("Body").gameObject;
		mainRotor = transform.FindChild("MainRotor").gameObject;
		tailRotor = transform.FindChild("TailRotor").gameObject;
		animation.Play("land");
		// Setting the time moves the clip ten seconds ahead instead of starting it at the
		// beginning.
		animation["land"].time = 10.0f;
	}
	
	void Update () {
		float mainRotorSpeed = 200.0f;
		float tailRotorSpeed = 300.0f;
		
		mainRotor.transform.Rotate(0.0f, mainRotorSpeed * Time.deltaTime, 0.0f);
		tailRotor.transform.Rotate(tailRotorSpeed * Time.deltaTime, 0.0f, 0.0f);
	}
	
}
