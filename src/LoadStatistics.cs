/*
 * Fills the menu's statistics texts from PlayerPrefs when the scene starts. It then syncs the
 * music and sound toggles, decides whether to show the rate-this-app panel and the bottom banner
 * ad, and reports two scores to leaderboards. Several keys are written back so that later reads
 * find explicit values.
 */
using UnityEngine;
using UnityEngine.UI;
using Appodeal = AppodealAds.Unity.Api.Appodeal;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class LoadStatistics : MonoBehaviour
{
    public Text BattlePoints, Games, Wins, Top10, Top50, Kills, MostKills, KDRatio, SkillPoint;

    public Toggle Music;
    public Toggle Sound;
    public GameObject MenuSound;
    public GameObject RateThisApp;

    const string TopSkillLeader = "YOUR_SKILL_LEADERBOARD_ID";
    const string TopInventoryLeader = "YOUR_INVENTORY_LEADERBOARD_ID";

    void Start()
    {
        BattlePoints.text = PlayerPrefs.GetInt("BattlePoints").ToString();
        Games.text = PlayerPrefs.GetInt("Games").ToString();
        Top50.text = PlayerPrefs.GetInt("Top50").ToString();
        Top10.text = PlayerPrefs.GetInt("Top10").ToString();
        Wins.text = PlayerPrefs.GetInt("Wins").ToString();
        Kills.text = PlayerPrefs.GetInt("Kills").ToString();
        MostKills.text = PlayerPrefs.GetInt("MostKills").ToString();
        // KDRatio is stored as a float, unlike the integer counters above.
        KDRatio.text = PlayerPrefs.GetFloat("KDRatio").ToString();
        SkillPoint.text = PlayerPrefs.GetInt("SkillPoint").ToString();

        MenuSound.GetComponent<AudioSource>().Play();
        // Any value other than "Off", including a missing key, counts as on and is saved as "On";
        // the Sound block below follows the same rule.
        if (PlayerPrefs.GetString("Music") == "Off")
        {
            Music.isOn = false;
            MenuSound.GetComponent<AudioSource>().volume = 0;
        }
        else
        {
            Music.isOn = true;
            PlayerPrefs.SetString("Music", "On");
            MenuSound.GetComponent<AudioSource>().volume = 0.3f;
        }

        if (PlayerPrefs.GetString("Sound") == "Off")
        {
            Sound.isOn = false;
        }
        else
        {
            Sound.isOn = true;
            PlayerPrefs.SetString("Sound", "On");
        }

        if (PlayerPrefs.GetString("RateThisApp") != "Yes")
        {
            PlayerPrefs.SetString("RateThisApp", "No");
        }
        // The panel appears when the count reaches 2 and the app is unrated; resetting the count
        // to 0 means it must climb back to 2 before the panel shows again.
        if (PlayerPrefs.GetInt("RateThisAppCount") >= 2 && PlayerPrefs.GetString("RateThisApp") == "No")
        {
            PlayerPrefs.SetInt("RateThisAppCount", 0);
            RateThisApp.SetActive(true);
        }

        PlayerPrefs.SetString("Ads", "Yes");
        if (PurchaseManager.CheckBuyState("no_ads"))
        {
            PlayerPrefs.SetString("Ads", "No");
        }
        else
        {
            PlayerPrefs.SetString("Ads", "Yes");
        }

        if (PlayerPrefs.GetString("Ads") == "Yes")
        {
            Appodeal.show(Appodeal.BANNER_BOTTOM);
        }

        Social.ReportScore(PlayerPrefs.GetInt("SkillPoint"), TopSkillLeader, (bool success) => { }); 
        // Convert.ToInt32 rounds the float to the nearest integer, with ties going to even, so
        // 12.5 reports 12.
        Social.ReportScore(System.Convert.ToInt32(PlayerPrefs.GetFloat("InventoryPrice")), TopInventoryLeader, (bool succes) => { }); 
    }

    void OnApplicationQuit()
    {
        PlayGamesPlatform.Instance.SignOut();
    }
}
