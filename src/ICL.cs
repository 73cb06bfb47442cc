using UnityEngine;

public class ICL : MonoBehaviour {

	private float f; 
	// Use this for initialization
	void Start () {
		f = 0;
	}
	void FixedUpdate()
	{
		f += Time.deltaTime;
		if (f > 2) {
			f = 0;
			gameObject.SetActive (false); 
		}
	}
}
