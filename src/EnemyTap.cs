/*
 * Drives one opponent panel. Update counts TimeToDieText down once per second and starts a panic
 * animation at 5 or below. A tap on a panel named EnemyPanel(Clone) plays a shot sound and lowers
 * TapToKillText by a damage roll scaled by the saved skill points.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyTap : MonoBehaviour {

	public float milisecond;
	public GameObject TapToKillText;
	public GameObject TimeToDieText;

	void Start () {
		TapToKillText = transform.Find ("TapToKillText").gameObject;
		TimeToDieText = transform.Find ("TimeToDieText").gameObject;
	}

	void Update () {
		milisecond = milisecond + Time.deltaTime;
		// The accumulator resets to zero rather than subtracting one second, so leftover frame
		// time is dropped. The countdown stops at 0.
		if (milisecond>=1) {
			if (TimeToDieText.GetComponent<Text> ().text != "0") {
				TimeToDieText.GetComponent<Text> ().text = (System.Convert.ToInt32 (TimeToDieText.GetComponent<Text> ().text) - 1).ToString();
				if (System.Convert.ToInt32(TimeToDieText.GetComponent<Text>().text) <= 5){
					GetComponent<Animator> ().SetBool ("PanicTime", true);
				}
			} else {
				TimeToDieText.GetComponent<Text> ().text = "0";
			}
			milisecond = 0;
		}
	}

	void OnMouseUpAsButton(){
		switch(name){
		case "EnemyPanel(Clone)":
			if (PlayerPrefs.GetString ("Sound") == "On") {
				// The sound is picked from the SoundTap value of a sibling object, and it plays
				// only when the saved Sound setting is On.
				if (gameObject.transform.parent.gameObject.transform.Find ("SoundRandom").GetComponent<SoundTapRandom> ().SoundTap == "M4") {
					gameObject.transform.parent.gameObject.transform.Find ("m4shot").GetComponent<AudioSource> ().Play ();
				} else {
					gameObject.transform.parent.gameObject.transform.Find ("Akm_shot").GetComponent<AudioSource> ().Play ();
				}
			}
			if (TapToKillText.GetComponent<Text> ().text == "0") {
				TapToKillText.GetComponent<Text>().text = "0";
			} else {
				// The result is clamped so the text never shows a negative number.
				TapToKillText.GetComponent<Text>().text = (System.Convert.ToInt32(TapToKillText.GetComponent<Text>().text) - give_random_damage()).ToString();
				if (System.Convert.ToInt32(TapToKillText.GetComponent<Text>().text) < 0){
					TapToKillText.GetComponent<Text>().text = "0";
				}
			}
			GetComponent<Animator>().SetBool("Click", true);
			break;
		}

	}

	/// <summary>
	/// Integer Random.Range excludes its maximum, so damage is 1 below 300 skill points, and higher
	/// tiers roll from 1 up to 2 through 6. At 2000 points the roll is 1 to 4.
	/// </summary>
	int give_random_damage(){
		int give = 0;
		if (PlayerPrefs.GetInt ("SkillPoint") < 100) {
			give = 1;
		} else {
			if (PlayerPrefs.GetInt ("SkillPoint") < 300) {
				give = Random.Range (1, 2);
			} else {
				if (PlayerPrefs.GetInt ("SkillPoint") < 700) {
					give = Random.Range (1, 3);
				} else {
					if (PlayerPrefs.GetInt ("SkillPoint") < 1500) {
						give = Random.Range (1, 4);
					} else {
						if (PlayerPrefs.GetInt ("SkillPoint") < 3000) {
							give = Random.Range (1, 5);
						} else {
							if (PlayerPrefs.GetInt ("SkillPoint") < 6000) {
								give = Random.Range (1, 6);
							} else {
								if (PlayerPrefs.GetInt ("SkillPoint") >= 6000) {
									give = Random.Range (1, 7);
								}
							}
						}
					}
				}
			}
		}
		return give;
	}
}
