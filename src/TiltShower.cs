using UnityEngine;
using UnityEngine.UI;

public class TiltShower : MonoBehaviour {

	public Text textSlider;
	public float f;
	// Use this for initialization
	void Start () {

		ValueChanged ();
		
	}

	public void ValueChanged()
	{
		f = gameObject.GetComponent<Slider> ().value;
		f *= 10;
		f = (int)f;
		f /= 10.0f;
		textSlider.text = "=" + f.ToString ();
	}
}
