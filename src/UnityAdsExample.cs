/*
 * Counts starts in the PlayerPrefs key ShowAd. On the eighth it resets the count to 0 and, when a
 * network is reachable, shows the "video" ad through a coroutine.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class UnityAdsExample : MonoBehaviour
{
	public int i;

	public string gameID;

	void Start () 
	{
		Advertisement.Initialize (gameID);
		
		if (!PlayerPrefs.HasKey ("ShowAd")) {
			PlayerPrefs.SetInt ("ShowAd", 0);
			i = PlayerPrefs.GetInt ("ShowAd");
		}

		i = PlayerPrefs.GetInt ("ShowAd");
		i++;
		PlayerPrefs.SetInt ("ShowAd", i);

		if (PlayerPrefs.GetInt ("ShowAd") == 8 ) {
			PlayerPrefs.SetInt ("ShowAd", 0);
			if (Application.internetReachability != NetworkReachability.NotReachable) {
				StartCoroutine (ShowAd ());
			}
		}
	}

	IEnumerator ShowAd () {
		// This polls once per frame and keeps waiting for as long as the ad never becomes ready.
		while (!Advertisement.IsReady ("video")) {
			yield return null;
		}
		if (Advertisement.IsReady ("video")) {
			PlayerPrefs.SetInt ("AdShowed", 0);
			i = 0;
		}

		Advertisement.Show ("video");
	}
}
