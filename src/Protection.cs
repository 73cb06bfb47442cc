using UnityEngine;
using UnityEngine.UI;

public class Protection : MonoBehaviour {

	public DroneScript Drone;
	public Rigidbody rb;
	public int health = 3;
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (rb.isKinematic) {
			health--;
			Debug.Log ("detected");
			if (health <= 0) {
				breakProtection();
			}
		}
	}
	void breakProtection()
	{
		rb.isKinematic = false;
	}
}
