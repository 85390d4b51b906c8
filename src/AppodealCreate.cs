using UnityEngine;
using UnityEngine.UI;
using AppodealAds.Unity.Api;

public class AppodealCreate : MonoBehaviour
{
	void Start () 
    {
        // Lets PurchaseGame subscribe its purchase handlers once per launch; it sets this back to
        // No.
        PlayerPrefs.SetString("GooglePlayBuy", "Yes");

        string appKey = "YOUR_APPODEAL_APP_KEY";
        Appodeal.disableLocationPermissionCheck(); // Disabling the location permission check
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.BANNER | Appodeal.REWARDED_VIDEO); // Initialize SDK with app key and type setup 
	}
}
