using UnityEngine;

public class FollowCurve : MonoBehaviour {

	public float t;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 point = GameObject.Find ("BezierCurve").GetComponent<BezierCurve>().GetPointAt(t);
		gameObject.transform.position = point;
	}
}
