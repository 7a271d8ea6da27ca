using UnityEngine;

public class startFOG : MonoBehaviour {
	/// <summary>
	/// Being static, started keeps its value across scene loads.
	/// </summary>
	public static bool started = false;
	
	// Use this for initialization
	void Start () {
		if(started == false)
		{
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
