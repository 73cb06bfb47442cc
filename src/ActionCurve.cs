using UnityEngine;

public class ActionCurve : MonoBehaviour {

	public bool collapse;
	public Rigidbody[] collapseObjects;
	public bool flip;
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "DronePos") {
			if (flip) {
				other.gameObject.GetComponent<Crash>().flip = true;
			}
			if (collapse) {
				for (int i = 0; i < collapseObjects.Length; i++) {
					collapseObjects [i].isKinematic = false;
				}
			}
		}
	}
}
