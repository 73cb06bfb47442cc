using UnityEngine;


public class Crash : MonoBehaviour {
	public bool flip;

	Vector3 r;
	int i;
	// Use this for initialization
	void Start () {
			
		
		
	}
	
	// Update is called once per frame
	void Update () {
		r = GameObject.Find ("RacingDrone").transform.localEulerAngles;
		r.x = -GameObject.Find ("DroneTransform").GetComponent<DroneScript> ().speed * 25;


		if (flip) {

			Trick ();



		}

		GameObject.Find("RacingDrone").transform.localEulerAngles = r;


		r = GameObject.Find ("Camera").transform.localEulerAngles;
		r.x = 17 - GameObject.Find ("DroneTransform").GetComponent<DroneScript> ().speed*7;
		GameObject.Find ("Camera").transform.localEulerAngles = r;


	
		
	}

	void OnTriggerEnter(Collider other)
	{

		if (other.tag != "Dot") {
			DroneScript drone = GameObject.Find ("DroneTransform").GetComponent<DroneScript> ();
			drone.StartCoroutine (drone.Crash ());
		}
	}

	void Trick()
	{
		if (i < 12) {
			r.z += 30.0f;

			i += 1;

		} else {
			i = 0;
			flip = false;
		}

	}


}
