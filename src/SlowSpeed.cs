using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SlowSpeed : MonoBehaviour {

	public Text texxt;
	public GameObject[] turnOff;
	private int c;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey ("slowSpeed")) {
			texxt.text = "Slow speed: " + PlayerPrefs.GetInt ("slowSpeed").ToString ();
		} else {
			PlayerPrefs.SetInt ("slowSpeed", 2);
			texxt.text = "Slow speed: " + PlayerPrefs.GetInt ("slowSpeed").ToString ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void restartInt()
	{
		texxt.text = "Slow speed: " + PlayerPrefs.GetInt ("slowSpeed").ToString ();
	}
	public void SlowSpeedVoid()
	{
		if (PlayerPrefs.GetInt ("slowSpeed") > 0) {
			c = PlayerPrefs.GetInt ("slowSpeed");
			c -= 1;
			PlayerPrefs.SetInt ("slowSpeed", c);
			texxt.text = "Slow speed: " + PlayerPrefs.GetInt ("slowSpeed").ToString ();
			PlayerPrefs.SetInt ("slowSpeedAttach", 1);
			SceneManager.LoadScene (SceneManager.GetActiveScene().name);
		} else {
			for (int i = 0; i < turnOff.Length; i++) {
				turnOff [i].SetActive (true);
			}

		}

	}
}
