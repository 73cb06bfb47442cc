using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelShower : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Text> ().text = "Level: " + SceneManager.GetActiveScene ().name.Substring(0,1);
	}
}
