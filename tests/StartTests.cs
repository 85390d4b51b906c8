/*
 * Tests of the logo scene and the menu's start-up. The logo loads scene 1 only after its end
 * animation has played, and it starts the ad and store services in its first frame. The menu reads
 * the saved statistics and settings, handles the rate-this-app counter and reports leaderboard
 * scores. The settings toggles and currency labels follow the prefs.
 */
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheLogoLoadsTheMenuOnceItsAnimationEnds()
    {
        Engine.Reset();
        int loaded = -1;
        // This test records the scene number instead of building the menu, so the load can be
        // checked without the menu.
        SceneManager.sceneLoaded = scene => loaded = scene;
        GameObject logo = Scenes.Logo();
        Program.Run(0.5f);
        Assert.Equal(-1, loaded);

        // Playing the end animation is what triggers scene 1 and destroys the logo.
        logo.GetComponent<Animator>().Play("LogoEndAnim", 0);
        Program.Run(0.2f);
        Assert.Equal(1, loaded);
        Assert.True(logo == null);
    }

    [Fact]
    public void ServicesStartWithTheLogo()
    {
        Engine.Reset();
        Scenes.Logo();
        Assert.False(Appodeal.isLoaded(Appodeal.INTERSTITIAL));

        // The ad types become loaded only after the first frame, not when the scene is built.
        Program.Run(0.1f);
        Assert.True(Appodeal.isLoaded(Appodeal.INTERSTITIAL | Appodeal.BANNER | Appodeal.REWARDED_VIDEO));
        Assert.Equal("Yes", PlayerPrefs.GetString("GooglePlayBuy"));
    }

    [Fact]
    public void TheMenuShowsTheSavedStatisticsAndReportsScores()
    {
        GameObject menu = null;
        string shown = Game.Output(() => menu = Game.Menu(() =>
        {
            Appodeal.initialize("", Appodeal.BANNER);
            PlayerPrefs.SetInt("Games", 12);
            PlayerPrefs.SetFloat("KDRatio", 1.5f);
            PlayerPrefs.SetInt("SkillPoint", 140);
            PlayerPrefs.SetString("Music", "Off");
            // A count of 2 shows the rate prompt and resets the count to 0.
            PlayerPrefs.SetInt("RateThisAppCount", 2);
            PlayerPrefs.SetInt("item_id_amount24", 2);
        }));

        Assert.Equal("12", menu.Get<Text>("StatisticsPanel/Games").text);
        Assert.Equal("1.5", menu.Get<Text>("StatisticsPanel/KDRatio").text);
        Assert.Equal("0", menu.Get<Text>("StatisticsPanel/Wins").text);
        Assert.False(menu.Get<Toggle>("SettingsPanel/Music").isOn);
        Assert.Equal(0, menu.Get<AudioSource>("MenuSound").volume);
        Assert.True(menu.Get<Toggle>("SettingsPanel/Sound").isOn);
        Assert.Equal("On", PlayerPrefs.GetString("Sound"));
        Assert.True(menu.Find("RateThisApp").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("RateThisAppCount"));
        Assert.Equal("Yes", PlayerPrefs.GetString("Ads"));
        Assert.Contains("Ad shown: banner at the bottom", shown);
        string boards = Game.Output(Social.ShowLeaderboardUI);
        Assert.Contains("YOUR_SKILL_LEADERBOARD_ID: 140", boards);
        // The inventory board's 50 comes from two of item 24.
        Assert.Contains("YOUR_INVENTORY_LEADERBOARD_ID: 50", boards);
        // Quitting signs out of the services.
        Assert.Contains("signed out", Game.Output(Application.Quit));
    }

    [Fact]
    public void SettingsTogglesStoreMusicAndSound()
    {
        GameObject menu = Game.Menu();
        Program.Click("SettingsButton");

        Program.Click("Music");
        Assert.Equal("Off", PlayerPrefs.GetString("Music"));
        Assert.Equal(0, menu.Get<AudioSource>("MenuSound").volume);
        Program.Click("Music");
        Assert.Equal("On", PlayerPrefs.GetString("Music"));
        Assert.Equal(0.3f, menu.Get<AudioSource>("MenuSound").volume);
        Program.Click("Sound");
        Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
    }

    [Fact]
    public void CurrencyLabelsFollowTheSavedAmounts()
    {
        GameObject menu = Game.Menu();
        // Prefs change after load, and the labels pick them up on the next frame.
        PlayerPrefs.SetInt("BattlePoints", 1234567);
        PlayerPrefs.SetFloat("Dollars", 1234.5f);
        Program.Run(0.1f);

        Assert.Equal("1,234,567", menu.Get<Text>("BattlePointsPanel/BattlePointsText").text);
        // Dollars show two decimals and a thousands separator.
        Assert.Equal("1,234.50", menu.Get<Text>("DollarsPanel/DollarsText").text);
    }
}
