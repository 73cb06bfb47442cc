using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MenuScript : MonoBehaviour {

	public int Level;
	public bool isOpen;
	public Color color;
	public bool isA;
	public GameObject DroneWall;
	// Use this for initialization
	void Start () {
		if (isA == false) {
			if (Level != 1) {

				if (PlayerPrefs.HasKey ("Level" + (Level - 1))) {
					isOpen = true;
				} else {
					isOpen = false;
					gameObject.GetComponent<Image> ().color = color;
				}
			} else {
				isOpen = true;
			}
		} 
		else {
			if (Level != 1) {

				if (PlayerPrefs.HasKey ("Level" + (Level - 1)+"a")) {
					isOpen = true;
				} else {
					isOpen = false;
					gameObject.GetComponent<Image> ().color = color;
				}
			} else {
				isOpen = true;
			}
		}
	}
	
	// Update is called once per frame

	void Update () {

		if (Input.GetKey (KeyCode.E)) {
			PlayerPrefs.DeleteAll ();
		}
	}

	public void Press()
	{
		if (isA == false) {
			if (isOpen) {
				DroneWall.SetActive (true);
				SceneManager.LoadScene (Level);
			}
		} else {
			if (isOpen) {
				DroneWall.SetActive (true);
				SceneManager.LoadScene (Level+"a");
			}
		}
	}

}
