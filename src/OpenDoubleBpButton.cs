/*
 * Polls each frame until Appodeal reports a rewarded video is loaded, then shows DoubleBPButton
 * once and lets the coroutine end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AppodealAds.Unity.Api;

public class OpenDoubleBpButton : MonoBehaviour{
	public GameObject DoubleBPButton;
	void Start (){
		StartCoroutine (ADSLOADED ());
	}

	IEnumerator ADSLOADED(){
		bool isloaded = false;
		while (isloaded==false) {
			if (AppodealAds.Unity.Api.Appodeal.isLoaded (Appodeal.REWARDED_VIDEO)) {
				DoubleBPButton.SetActive (true);
				isloaded = true;
			}
			yield return new WaitForSeconds (0f);
		}
	}
}
