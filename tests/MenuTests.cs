/*
 * Tests for the main menu tabs, the Play countdown, the leaderboard button and the sell menu, all
 * driven by Program.Click and hover messages. Each tab opens its own panel and hides the rest,
 * with the open tab's button white and closed ones grey. Play runs a countdown that fades the menu
 * music before opening the match.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static readonly Color32 White = new Color32(255, 255, 255, 255);
    static readonly Color32 Grey = new Color32(170, 170, 170, 255);

    [Fact]
    public void TabsOpenTheirPanelsAndHideTheOthers()
    {
        GameObject menu = Game.Menu();

        // The inventory tab also activates the item system and hides the shop button. Other tabs
        // turn both off and hide the battle points panel.
        Program.Click("InventoryButton");
        Assert.True(menu.Find("InventoryPanel").activeSelf);
        Assert.True(menu.Find("ItemScriptSystem").activeSelf);
        Assert.False(menu.Find("ShopButton").activeSelf);
        Assert.Equal(White, menu.Find("InventoryButton").Tint());

        Program.Click("StatisticsButton");
        Assert.True(menu.Find("StatisticsPanel").activeSelf);
        Assert.False(menu.Find("InventoryPanel").activeSelf);
        Assert.False(menu.Find("ItemScriptSystem").activeSelf);
        Assert.False(menu.Find("BattlePointsPanel").activeSelf);

        Program.Click("RewardsButton");
        Assert.True(menu.Find("RewardsPanel").activeSelf);
        Assert.False(menu.Find("StatisticsPanel").activeSelf);
        // Leaving the statistics panel sets Stop on its animator rather than only hiding it.
        Assert.True(menu.Get<Animator>("StatisticsPanel").GetBool("Stop"));

        Program.Click("SettingsButton");
        Assert.True(menu.Find("SettingsPanel").activeSelf);
        Assert.False(menu.Find("RewardsPanel").activeSelf);

        // Home closes the side panels and brings the shop button back. It turns white, and the tab
        // it replaced goes grey.
        Program.Click("HomeButton");
        Assert.False(menu.Find("SettingsPanel").activeSelf);
        Assert.True(menu.Find("ShopButton").activeSelf);
        Assert.Equal(White, menu.Find("HomeButton").Tint());
        Assert.Equal(Grey, menu.Find("SettingsButton").Tint());

        Program.Click("HowToPlayButton");
        Assert.True(menu.Find("HowToPlayPanel").activeSelf);
        Program.Click("ShopButton");
        Assert.True(menu.Find("ShopPanel").activeSelf);
        Assert.False(menu.Find("HowToPlayPanel").activeSelf);

        // Hover brightens a closed tab and gives it back; the open tab keeps its white.
        GameObject rewards = menu.Find("RewardsButton");
        // Exiting restores grey only on closed tabs. Home is open, so it stays white.
        rewards.SendMessage("OnMouseEnter");
        Assert.Equal(White, rewards.Tint());
        rewards.SendMessage("OnMouseExit");
        Assert.Equal(Grey, rewards.Tint());
        menu.Find("HomeButton").SendMessage("OnMouseExit");
        Assert.Equal(White, menu.Find("HomeButton").Tint());
    }

    [Fact]
    public void PlayCountsDownFadesTheMusicAndOpensTheMatch()
    {
        GameObject menu = Game.Menu();
        Program.Click("StatisticsButton");
        // The first Play click hides statistics and the battle points panel and shows the
        // countdown panel.
        Program.Click("PlayButton");
        Assert.False(menu.Find("StatisticsPanel").activeSelf);
        Assert.True(menu.Get<Animator>("StatisticsPanel").GetBool("Stop"));
        Assert.True(menu.Find("PanelStarting").activeSelf);
        Assert.False(menu.Find("BattlePointsPanel").activeSelf);

        // A second Play click while counting cancels the countdown and brings the battle points
        // panel back.
        Program.Run(2);
        Program.Click("PlayButton");
        Assert.False(menu.Find("PanelStarting").activeSelf);
        Assert.True(menu.Find("BattlePointsPanel").activeSelf);

        // After 4.5 s the countdown shows 1, yet the match has not opened.
        Program.Click("PlayButton");
        Program.Run(4.5f);
        Assert.Equal("1", menu.Get<Text>("PanelStarting/SecondStart").text);
        Assert.False(menu.Find("GamePanel").activeSelf);
        // One fade: 0.05 every half second from the menu's 0.3.
        Program.Run(1.5f);
        Assert.InRange(menu.Get<AudioSource>("MenuSound").volume, 0.1f, 0.2f);
        Assert.False(menu.Find("GamePanel").activeSelf);
        // By 9 s the match is open, Play is hidden, the music is at 0 and a launch is counted for
        // the rate prompt.
        Program.Run(3);
        Assert.True(menu.Find("GamePanel").activeSelf);
        Assert.False(menu.Find("PlayButton").activeSelf);
        Assert.Equal(0, menu.Get<AudioSource>("MenuSound").volume);
        Assert.Equal(1, PlayerPrefs.GetInt("RateThisAppCount"));
    }

    [Fact]
    public void TheLeaderboardButtonShowsTheBoards()
    {
        // The leaderboard report carries the saved SkillPoint, 40.
        GameObject menu = Game.Menu(() => PlayerPrefs.SetInt("SkillPoint", 40));
        Program.Click("StatisticsButton");
        GameObject button = menu.Find("StatisticsPanel/LeaderboardButton");

        // Hovering tints the button gold, and the click reports the score and restores white.
        button.SendMessage("OnMouseEnter");
        Assert.Equal(new Color32(240, 193, 14, 255), button.Tint());
        Assert.Contains("YOUR_SKILL_LEADERBOARD_ID: 40", Game.Output(() => Program.Click("LeaderboardButton")));
        Assert.Equal(White, button.Tint());
    }

    [Fact]
    public void TheSellMenuClosesOnCancel()
    {
        GameObject menu = Game.Menu();
        Program.Click("InventoryButton");
        Program.Run(0.1f);
        GameObject apply = menu.Find("InventoryPanel/SellMenu/SellButtonApply");
        GameObject cancel = menu.Find("InventoryPanel/SellMenu/SellButtonCancel");

        // Each sell button has its own hover colour and returns to white on exit or click. Cancel
        // also closes the sell menu.
        apply.SendMessage("OnMouseEnter");
        Assert.Equal(new Color32(231, 163, 0, 255), apply.Tint());
        apply.SendMessage("OnMouseExit");
        Assert.Equal(White, apply.Tint());
        cancel.SendMessage("OnMouseEnter");
        Assert.Equal(new Color32(120, 120, 120, 255), cancel.Tint());
        Program.Click("SellButtonCancel");
        Assert.False(menu.Find("InventoryPanel/SellMenu").activeSelf);
        Assert.Equal(White, cancel.Tint());
    }
}
