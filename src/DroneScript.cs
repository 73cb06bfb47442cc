using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class DroneScript : MonoBehaviour {
    public BezierPoint firstPoint;
    public BezierPoint lastPoint;
	public float speed;
	public float speedZ;
	public float speedRotation;
	private bool EndOfWayBool = false;
	private float f;
	private float myXaccel = 0f;
	public float rotationZ;
	public float lerpSpeed;
	public float multiplyer;
	public float raceTime = 2f;
	private float length;
	private float raceLength;
	public Animator CameraBlurAnim;
    public GameObject[] afterCrahsUI;
	// Use this for initialization
	void Start () {
		speed = 0;
		length = BezierCurve.ApproximateLength(firstPoint, lastPoint, 20);

		if (PlayerPrefs.HasKey ("slowSpeedAttach"))
		if (PlayerPrefs.GetInt ("slowSpeedAttach") == 1) {
				raceTime = raceTime + (raceTime / 100) * 80;
				PlayerPrefs.SetInt ("slowSpeedAttach", 0);
			}
	}

	void RotateDrone(){
		Vector3 point = GameObject.Find ("BezierCurve").GetComponent<BezierCurve>().GetPointAt(raceLength+(0.1f/length)*speed/raceTime);
		transform.LookAt (point);
		point = transform.localEulerAngles;
		point.x = 0;
		transform.localEulerAngles = point;
	}
    void MoveDrone()
    {
		GameObject.Find("DronePos").transform.Translate (speedZ, 0, 0);
		raceLength += (1f/length)*speed/raceTime;

		Vector3 point = GameObject.Find ("BezierCurve").GetComponent<BezierCurve>().GetPointAt(raceLength);
        transform.position = point;
    }

    // Update is called once per frame
    void Update () {
		
		

        if (EndOfWayBool == false)
        {
			RotateDrone ();
			if (speed < 0.95f) {
				GetComponent<AudioSource>().pitch = 0.85f +speed*0.3f;
			}
		}
		else 
		{
			GetComponent<AudioSource> ().enabled = false;
		}
    } 
	void FixedUpdate()
	{
		if (EndOfWayBool == false) {
			if (speed < 1) {
				speed += 0.1f * Time.deltaTime;
			}
			myXaccel = Mathf.Lerp (myXaccel, Input.acceleration.x, lerpSpeed * Time.deltaTime);

			rotationZ = myXaccel * multiplyer;

			speedZ = rotationZ/ (int)((1-PlayerPrefs.GetFloat("TiltSlider"))*100);
			if (GameObject.Find ("DronePos").GetComponent<Crash>().flip == false) {
				Vector3 point = GameObject.Find ("RacingDrone").transform.localEulerAngles;
				point.z = rotationZ;
				GameObject.Find ("RacingDrone").transform.localEulerAngles = point;
			}
			MoveDrone ();
		}
	}
	void OnTriggerEnter(Collider other)
	{
        if (other.gameObject.name == lastPoint.gameObject.name)
		{
			StartCoroutine (EndOfWay ());
		}
	}
	public IEnumerator EndOfWay()
	{
		
		EndOfWayBool = true;
		GameObject.Find ("News").GetComponent<Text> ().text = "win";

		PlayerPrefs.SetInt ("Level" + SceneManager.GetActiveScene ().name, 1);
		float f = 0;
		do {
			f += Time.fixedDeltaTime;
			yield return new WaitForFixedUpdate ();
		} while(f<20);
		
		if (SceneManager.GetActiveScene ().name.Length == 1) {

			if (Application.CanStreamedLevelBeLoaded (int.Parse (SceneManager.GetActiveScene ().name)+1)) {
				Debug.Log ("To brick levels1");
				SceneManager.LoadScene (int.Parse (SceneManager.GetActiveScene ().name) + 1);
			} else {
				Debug.Log ("To grass levels1");
				string thisLevel = "1a";
				SceneManager.LoadScene (thisLevel);
			}
		}
		else {

			if (Application.CanStreamedLevelBeLoaded (int.Parse (SceneManager.GetActiveScene ().name.Substring(0,1))+1 +"a")) {
				Debug.Log ("To grass levels2");
				string thisLevel = (int.Parse (SceneManager.GetActiveScene ().name.Substring (0, 1)) + 1).ToString () + "a";
				SceneManager.LoadScene (thisLevel);
			} else {
				Debug.Log ("To brick levels2");
				string thisLevel = "1" ;
				SceneManager.LoadScene (thisLevel);
			}
		}
	}
	public IEnumerator Crash()
	{
		EndOfWayBool = true;
		GameObject.Find ("News").GetComponent<Text> ().text = "crash";
		float f = 0f;

        CameraBlurAnim.enabled=true;

        do
        {
            f += Time.fixedDeltaTime;
            yield return new WaitForFixedUpdate();
        } while (f < 20);

        for(int i = 0; i < afterCrahsUI.Length; i++)
        {
            afterCrahsUI[i].SetActive(true);
        }
	}
}
