/*
 * Counts a timer down from 2 seconds each frame. It tints the red, yellow and green signal images
 * at 1.5, 1.0 and 0.5 seconds left, and enables the drone's DroneScript at green. Past zero it
 * hides all three signals.
 */
using UnityEngine;

public class TrafficLight : MonoBehaviour {

	public GameObject Drone;
	public GameObject RedSignal;
	public GameObject YellowSignal;
	public GameObject GreenSignal;
	public Color red;
	public Color yellow;
	public Color green;

	float f = 2f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		f -= Time.deltaTime;
		if (f < 1.5f) {
			RedSignal.GetComponent <UnityEngine.UI.Image> ().color = red;
		}
		if (f < 1.0f) {
			YellowSignal.GetComponent <UnityEngine.UI.Image> ().color = yellow;
		}
		if (f < 0.5f) {
			GreenSignal.GetComponent <UnityEngine.UI.Image> ().color = green;
			Drone.GetComponent <DroneScript> ().enabled = true;
		}
		if (f < 0f) {
			RedSignal.SetActive (false);
			YellowSignal.SetActive (false);
			GreenSignal.SetActive (false);
			// Disabling this component stops Update, so the sequence runs once.
			gameObject.GetComponent <TrafficLight> ().enabled = false;
		}
	}
}
