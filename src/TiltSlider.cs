/*
 * Restores a UI slider from the PlayerPrefs key "TiltSlider", which defaults to 0.5 on first run.
 * On each change it caps the value at 0.9 and saves it. It also colours the object named Handle
 * green when the sibling TiltShower's f is exactly 0.5, and red otherwise.
 */
using UnityEngine;

public class TiltSlider : MonoBehaviour {

	void Start () {
		if (!PlayerPrefs.HasKey ("TiltSlider")) {
			PlayerPrefs.SetFloat ("TiltSlider", 0.5f);
		}

		GetComponent <UnityEngine.UI.Slider> ().value = PlayerPrefs.GetFloat ("TiltSlider");
		if (GetComponent <TiltShower> ().f == 0.5f) {
			GameObject.Find ("Handle").GetComponent <UnityEngine.UI.Image> ().color = Color.green;
		}
		else {
			GameObject.Find ("Handle").GetComponent <UnityEngine.UI.Image> ().color = Color.red;
		}
	}

	public void ValueChanged() {
		// A value above the cap snaps back to it, so 0.95 is stored as 0.9.
		if (GetComponent <UnityEngine.UI.Slider> ().value > 0.9f) {
			GetComponent <UnityEngine.UI.Slider> ().value = 0.9f;
		}
		if (GetComponent <TiltShower> ().f == 0.5f) {
			GameObject.Find ("Handle").GetComponent <UnityEngine.UI.Image> ().color = Color.green;
		}
		else {
			GameObject.Find ("Handle").GetComponent <UnityEngine.UI.Image> ().color = Color.red;
		}
		PlayerPrefs.SetFloat ("TiltSlider", GetComponent <UnityEngine.UI.Slider> ().value);
	}
}
