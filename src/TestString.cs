using UnityEngine;

public class TestString : MonoBehaviour {

	public string outPut;
	public int firstInt;
	public int nextInt;
	public string first = "12345";
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		outPut = first.Substring (firstInt, nextInt);
	}
}
