/*
 * Handlers for the menu's music and sound toggles, which save each state as "On" or "Off" in
 * PlayerPrefs, the values LoadStatistics reads at start.
 */
using UnityEngine;
using UnityEngine.UI;
using Appodeal = AppodealAds.Unity.Api.Appodeal;

public class MusicOnOff : MonoBehaviour {

	public Toggle Music;
    public Toggle Sound;
    public GameObject MenuSound;

	public void music(){
        // Volume 0.3 matches the level LoadStatistics sets when music is on.
        if(Music.isOn){
            PlayerPrefs.SetString("Music","On");
            MenuSound.GetComponent<AudioSource>().volume = 0.3f;
        } else {
            PlayerPrefs.SetString("Music","Off");
            MenuSound.GetComponent<AudioSource>().volume = 0;
        }
	}
	
	 public void sound(){
        if (Sound.isOn){
            PlayerPrefs.SetString("Sound","On");            
        } else {
            PlayerPrefs.SetString("Sound","Off");            
        }
	}
}
