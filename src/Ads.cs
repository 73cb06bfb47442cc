/*
 * Offers a rewarded video that adds two to the "slowSpeed" count saved in PlayerPrefs. ShowAd
 * checks reachability, then either starts a coroutine that waits for the "rewardedVideo" placement
 * and shows it, or hides the setFalse objects and shows checkInternet. HandleShowResult hides
 * setFalse on every outcome and only rewards a finished view.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour {

	public string gameID;
	public GameObject checkInternet;
	public GameObject[] setFalse;
	public Text textForWaiting;
	public bool check;
	int c;
	float i;
	public SlowSpeed SlowSpeedObject;

	void Start () {
		Advertisement.Initialize (gameID);
		textForWaiting.text ="Watch video to get 2 \"slow speed\"";
		i = 0;
	}


	public void fakeStart(){
		textForWaiting.text ="Watch video to get 2 \"slow speed\"";
		i = 0;
	}

	public void Update(){
	}

	public void ShowAd(){
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			check = false;
			StartCoroutine (ShowRewardedAd ());
		} else {

			for (int n = 0; n < setFalse.Length; n++) {
				setFalse [n].SetActive (false);
			}
			checkInternet.SetActive (true);
		}
	}

	IEnumerator ShowRewardedAd(){
		
		// Polls once per frame with no timeout, so the coroutine keeps running until the placement
		// becomes ready.
		while (!Advertisement.IsReady("rewardedVideo"))
		{
			yield return null;
		}

		var options = new ShowOptions { 
			resultCallback = HandleShowResult
		};

		Advertisement.Show("rewardedVideo", options);
	}

	void HandleShowResult (ShowResult result){
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			for (int l = 0; l < setFalse.Length; l++) {
				setFalse [l].SetActive (false);
			}
				// Reads the stored count (0 if the key is absent), so 3 becomes 5, then tells
				// SlowSpeedObject to reload it.
				c = PlayerPrefs.GetInt ("slowSpeed");
				c = c + 2;
				PlayerPrefs.SetInt ("slowSpeed", c);
				SlowSpeedObject.restartInt ();

			break;

		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			for (int m = 0; m < setFalse.Length; m++) {
				setFalse [m].SetActive (false);
			}
			break;

		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			for (int f = 0; f < setFalse.Length; f++) {
				setFalse [f].SetActive (false);
			}
			break;
		}
	}

}
