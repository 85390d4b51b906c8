/*
 * End-to-end checks of a match, each starting from Game.Match. The zone runs through its wait and
 * five shrinking stages. Running, the zone clock and the bots' own clocks are checked, along with
 * bot fights, tap-to-kill popups for near bots, end-panel rewards and statistics, conceding, and
 * the rewarded video. The helpers change the live Enemy list and the player's state directly, then
 * run frames so the game reacts.
 */
using System.Collections.Generic;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests
{
    /// <summary>
    /// This is the same List the game uses, so edits made here change the running match.
    /// </summary>
    static List<Enemy> Bots(GameObject gamePanel)
    {
        return gamePanel.Get<EnemyDatabase>("EnemyDatabase").Enemy;
    }

    /// <summary>Sends every bot far from the player but one, whose popup it returns once started.</summary>
    static GameObject PopUp(GameObject gamePanel, int bot, float offset)
    {
        var running = gamePanel.Get<PlayerGamePlay>("RunButton");
        float player = running.Player.coordinatex;
        // The other bots move 500 away, toward whichever side stays inside 0–2000, so only the
        // chosen bot is close enough to pop up.
        foreach (Enemy other in Bots(gamePanel)) other.coordinatex = player < 1000 ? player + 500 : player - 500;
        Bots(gamePanel)[bot].coordinatex = player + offset;
        Program.Run(0.2f);
        // The popup is read after 0.2 s, once the game has had frames to spawn it.
        return running.EnemyPlayers[bot];
    }

    /// <summary>The first bots fall and the alive counter follows; then the player falls.</summary>
    static void EndMatch(GameObject gamePanel, int dead, int kills, bool playerDies)
    {
        var running = gamePanel.Get<PlayerGamePlay>("RunButton");
        // The first bots are marked dead, and the half second that follows lets the alive counter
        // and kills settle before the player's fate is set.
        foreach (Enemy bot in Bots(gamePanel).Take(dead)) bot.alive = false;
        running.Player.kill = kills;
        // The kill label is set by hand as well as the count, so the end panel reads the same
        // number both ways.
        running.PlayerKillText.text = kills.ToString();
        Program.Run(0.5f);
        // The player's alive flag is set last, and one more frame runs so the game sees the change
        // and opens the end panel.
        running.Player.alive = !playerDies;
        Program.Run(0.1f);
    }

    [Fact]
    public void TheZoneWaitsThenShrinksInFiveStages()
    {
        GameObject gamePanel = Game.Match();
        var zone = gamePanel.Get<Zone>("Zone");
        Text timer = gamePanel.Get<Text>("TimerBlueZone");
        Assert.Equal("30", timer.text);
        Assert.Equal("1/5", gamePanel.Get<Text>("NumberZone").text);
        float down = zone.downsizezone, up = zone.upsizezone;
        // The first zone is 1500 wide.
        Assert.Equal(1500, up - down, 3);

        // The first wait counts down from 30, so 10 s later it reads 20.
        Program.Run(10);
        Assert.Equal("20", timer.text);
        // At 35 s the wait is over: the label turns to a red "!", and the target edges lie inside
        // the current zone.
        Program.Run(25);
        Assert.Equal("!", timer.text);
        Assert.Equal(new Color32(230, 0, 0, 255), (Color32)timer.color);
        Assert.InRange(zone.movingpreddownsizezone, 0.001f, down);
        Assert.InRange(zone.movingpredupsizezone, up, 1999.999f);

        // The second stage starts with the zone 1000 wide, its lower edge at the old predicted
        // edge, and nested within the first.
        Program.Run(30);
        Assert.Equal("2/5", gamePanel.Get<Text>("NumberZone").text);
        Assert.Equal(down, zone.preddownsizezone);
        Assert.Equal(1000, zone.upsizezone - zone.downsizezone, 3);
        Assert.True(zone.downsizezone >= down && zone.upsizezone <= up);

        // After the fifth stage the counter holds at 6, and the zone ends 50 wide.
        Program.Run(135);
        Assert.Equal("5/5", gamePanel.Get<Text>("NumberZone").text);
        Assert.Equal(6, zone.Numberzone);
        Assert.Equal(50, zone.upsizezone - zone.downsizezone, 3);
    }

    [Fact]
    public void RunningMovesTowardTheZoneAndOutsideItsEdgesTheClockRunsDown()
    {
        GameObject gamePanel = Game.Match(() => PlayerPrefs.SetString("Sound", "On"));
        var running = gamePanel.Get<PlayerGamePlay>("RunButton");
        var zone = gamePanel.Get<Zone>("Zone");

        // Starting 100 left of the zone, one tap moves the player right by at most maxstep.
        running.Player.coordinatex = zone.downsizezone - 100;
        Program.Click("RunButton");
        Assert.InRange(running.Player.coordinatex, zone.downsizezone - 100, zone.downsizezone - 100 + running.Player.maxstep);
        Assert.True(running.RunButtonanim.GetBool("Click"));
        Assert.True(gamePanel.Get<AudioSource>("MusicRun").isPlaying);
        // To the right of the centre, a tap moves the player left instead.
        running.Player.coordinatex = zone.centerradiuszone + 100;
        Program.Click("RunButton");
        Assert.InRange(running.Player.coordinatex, zone.centerradiuszone + 100 - running.Player.maxstep, zone.centerradiuszone + 100);
        Assert.Equal(new Vector3(340, 18, 0), running.PlayerMark.transform.localPosition);

        // Outside the zone a 30 s clock runs: it shows 27 after 3 s and 0 at 30 s, when the player
        // dies.
        running.Player.coordinatex = -10;
        Program.Run(3);
        Assert.True(gamePanel.Find("DieZonePanel").activeSelf);
        Assert.Equal("27", running.SecToDieText.text);
        Program.Run(27);
        Assert.Equal("0", running.SecToDieText.text);
        Assert.False(running.Player.alive);

        // Back inside the zone, the die panel's animator is told to stop.
        running.Player.coordinatex = zone.centerradiuszone;
        Program.Run(20);
        Assert.Equal("1", running.SecToDieText.text);
        Assert.True(running.DieZonePanelAnim.GetBool("Stop"));
    }

    [Fact]
    public void BotsStartAliveLoseTheirZoneClockOutsideAndTheCounterShowsTheDead()
    {
        GameObject gamePanel = Game.Match();
        List<Enemy> bots = Bots(gamePanel);
        // 99 bots plus the player make 100, the number the alive counter counts down from.
        Assert.Equal(99, bots.Count);
        Assert.All(bots, bot =>
        {
            Assert.True(bot.alive);
            Assert.InRange(bot.coordinatex, 0, 2000);
            Assert.InRange(bot.timetodeath, 5, 19);
            Assert.Equal(bot.maxtimetodeath, bot.timetodeath);
        });

        // Outside the zone a bot's clock drops by 1 in 5 s, and the bot moves at most 4 toward the
        // zone.
        bots[0].coordinatex = -50;
        float clock = bots[0].timetodeath;
        Program.Run(5);
        Assert.Equal(clock - 1, bots[0].timetodeath);
        Assert.InRange(bots[0].coordinatex, -50, -46);

        Program.Run(115);
        Assert.Contains(bots, bot => bot.kill > 0);
        // The counter shows 100 minus the dead bots.
        Assert.Equal((100 - bots.Count(bot => !bot.alive)).ToString(), gamePanel.Get<Text>("AliveText").text);

        // Two bots left, standing still: the far stronger one only lands hits, so it never regains HP.
        foreach (Enemy bot in bots) bot.alive = false;
        foreach (Enemy bot in bots.Take(2))
        {
            bot.alive = true;
            bot.coordinatex = gamePanel.Get<PlayerGamePlay>("RunButton").Player.coordinatex + 100;
            // With both step sizes at 0 and clocks at 1000, the two bots stay where they are and
            // only fight each other.
            bot.minstep = bot.maxstep = 0;
            bot.timetodeath = bot.maxtimetodeath = 1000;
        }
        bots[0].SkillEnemy = 0;
        bots[0].EnemyKillHP = 1000;
        bots[0].MaxEnemyKillHP = 2000;
        bots[1].SkillEnemy = 100000;
        bots[1].EnemyKillHP = 1;
        bots[1].MaxEnemyKillHP = 100;
        // The weak bot's HP moves away from 1000, while the strong one stays at 1.
        Program.Run(100);
        Assert.NotEqual(1000, bots[0].EnemyKillHP);
        Assert.Equal(1, bots[1].EnemyKillHP);
    }

    [Fact]
    public void NearBotsPopUpTapsKillThemAndAnExpiredPopupKillsThePlayer()
    {
        GameObject gamePanel = Game.Match(() => PlayerPrefs.SetString("Sound", "On"));
        var running = gamePanel.Get<PlayerGamePlay>("RunButton");
        List<Enemy> bots = Bots(gamePanel);
        // Bot 0 is placed 5 right of the player, and its popup copies that bot's taps needed and
        // time to kill.
        GameObject popup = PopUp(gamePanel, 0, 5);
        Assert.Equal("EnemyPanel(Clone)", popup.name);
        Assert.Equal(bots[0].clicktodieplayer.ToString(), popup.Get<Text>("TapToKillText").text);
        Assert.Equal(bots[0].timetokillplayer.ToString(), popup.Get<Text>("TimeToDieText").text);

        for (int tap = 0; tap < bots[0].clicktodieplayer; tap++) Program.Click("EnemyPanel(Clone)");
        Assert.Equal("0", popup.Get<Text>("TapToKillText").text);
        // A random choice picks the gun, and the matching shot sound must be playing.
        string gun = gamePanel.Get<SoundTapRandom>("EnemyPanels/SoundRandom").SoundTap == "M4" ? "m4shot" : "Akm_shot";
        Assert.True(gamePanel.Get<AudioSource>("EnemyPanels/" + gun).isPlaying);
        // A frame runs after the last tap, which destroys the popup and counts the kill.
        Program.Run(0.1f);
        Assert.True(popup == null);
        Assert.False(bots[0].alive);
        Assert.Equal("1", gamePanel.Get<Text>("KillText").text);

        bots[1].coordinatex = running.Player.coordinatex - 5;
        Program.Run(0.1f);
        // The bot is still in range, and after the popup frame the player survives until its time
        // to kill runs out, then dies with the death music.
        Program.Run(bots[1].timetokillplayer - 1);
        Assert.True(running.Player.alive);
        Program.Run(1.1f);
        Assert.Equal("0", running.EnemyPlayers[1].Get<Text>("TimeToDieText").text);
        Assert.False(running.Player.alive);
        Assert.True(gamePanel.Get<AudioSource>("MusicDie").isPlaying);
    }

    [Fact]
    public void TapDamageGrowsWithSkillPoints()
    {
        GameObject gamePanel = Game.Match();
        GameObject popup = PopUp(gamePanel, 0, 5);
        Text taps = popup.Get<Text>("TapToKillText");
        // Each pair is a SkillPoint value and the largest damage a tap deals at that value. Sixty
        // taps are each measured from a reset of 1000, and the smallest damage is always 1.
        foreach ((int skill, int most) in new[] { (50, 1), (200, 1), (500, 2), (1000, 3), (2000, 4), (4000, 5), (6000, 6) })
        {
            PlayerPrefs.SetInt("SkillPoint", skill);
            var damage = new HashSet<int>();
            for (int tap = 0; tap < 60; tap++)
            {
                taps.text = "1000";
                popup.Click();
                damage.Add(1000 - int.Parse(taps.text));
            }
            Assert.Equal(1, damage.Min());
            Assert.Equal(most, damage.Max());
        }
        // Damage does not take the count below 0.
        taps.text = "1";
        popup.Click();
        Assert.Equal("0", taps.text);
    }

    [Fact]
    public void TheEndPanelPaysForKillsAndPlacingAndCountsTheMatch()
    {
        GameObject gamePanel = Game.Match(() =>
        {
            Appodeal.initialize("", Appodeal.INTERSTITIAL);
            PlayerPrefs.SetInt("SkillPoint", 100);
        });
        // 93 dead bots leave 7 alive, so the dying player places #7, which is in the top 10.
        string shown = Game.Output(() => EndMatch(gamePanel, 93, 6, true));

        Assert.True(gamePanel.Find("EndPanel").activeSelf);
        Assert.Equal("YOU MADE IT TO TOP 10!", gamePanel.Get<Text>("EndPanel/WinText").text);
        Assert.Equal("#7", gamePanel.Get<Text>("EndPanel/NumberTop").text);
        Assert.Equal("6", gamePanel.Get<Text>("EndPanel/KillPlayer").text);
        // The 435 shown is also what is saved as BattlePoints, and the interstitial is shown once
        // the match ends.
        Assert.Equal("435", gamePanel.Get<Text>("EndPanel/Rewards").text);
        Assert.Equal(435, PlayerPrefs.GetInt("BattlePoints"));
        Assert.Equal(1, PlayerPrefs.GetInt("Games"));
        Assert.Equal(1, PlayerPrefs.GetInt("Top10"));
        Assert.Equal(0, PlayerPrefs.GetInt("Wins"));
        Assert.Equal(6, PlayerPrefs.GetInt("MostKills"));
        Assert.Equal(6f, PlayerPrefs.GetFloat("KDRatio"));
        // Placing #7 with 6 kills raises SkillPoint from 100 to 112.
        Assert.Equal(112, PlayerPrefs.GetInt("SkillPoint"));
        Assert.Contains("Ad shown: interstitial", shown);
    }

    [Fact]
    public void PlacingBandsKillBonusesAndTheRatioFollowTheRules()
    {
        GameObject gamePanel = Game.Match(() =>
        {
            PlayerPrefs.SetInt("Kills", 16);
            PlayerPrefs.SetInt("Death", 11);
            PlayerPrefs.SetInt("MostKills", 30);
        });
        // With all 99 bots dead and the player alive, the player wins.
        EndMatch(gamePanel, 99, 21, false);
        Assert.Equal("WINNER WINNER CHICKEN DINNER!", gamePanel.Get<Text>("EndPanel/WinText").text);
        Assert.Equal("2525", gamePanel.Get<Text>("EndPanel/Rewards").text);
        Assert.Equal(1, PlayerPrefs.GetInt("Wins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Top50"));
        // 3.08 is the 37 kills (16 saved plus 21) divided by 12, rounded to two places. MostKills
        // keeps the saved 30 because 21 is lower.
        Assert.Equal(3.08f, PlayerPrefs.GetFloat("KDRatio"));
        Assert.Equal(30, PlayerPrefs.GetInt("MostKills"));
        Assert.Equal(25, PlayerPrefs.GetInt("SkillPoint"));

        // A fresh match, since Game.Menu resets the engine and prefs first.
        gamePanel = Game.Match(() => PlayerPrefs.SetInt("SkillPoint", 5));
        // 20 dead leave 80 alive, so the player places outside the top 50, Top50 stays 0, and
        // SkillPoint drops from 5 to 0 rather than going negative.
        EndMatch(gamePanel, 20, 4, true);
        Assert.Equal("BETTER LUCK NEXT TIME!", gamePanel.Get<Text>("EndPanel/WinText").text);
        Assert.Equal("125", gamePanel.Get<Text>("EndPanel/Rewards").text);
        Assert.Equal(0, PlayerPrefs.GetInt("Top50"));
        Assert.Equal(4, PlayerPrefs.GetInt("MostKills"));
        Assert.Equal(0, PlayerPrefs.GetInt("SkillPoint"));
    }

    [Fact]
    public void ConcedeOpensItsMenuAndGoesBackToTheLobby()
    {
        GameObject gamePanel = Game.Match(() => Appodeal.initialize("", Appodeal.INTERSTITIAL));
        GameObject concede = gamePanel.Find("ConcedeButton");
        // Hovering greys the button, and clicking it restores white while it toggles the menu.
        concede.SendMessage("OnMouseEnter");
        Assert.Equal(new Color32(178, 178, 178, 255), concede.Tint());
        Program.Click("ConcedeButton");
        Assert.True(gamePanel.Find("ConcedeMenu").activeSelf);
        Assert.Equal(new Color32(255, 255, 255, 255), concede.Tint());
        Program.Click("ConcedeButton");
        Assert.False(gamePanel.Find("ConcedeMenu").activeSelf);
        Program.Click("ConcedeButton");
        Program.Click("ConcedeMenu/CancelButton");
        Assert.False(gamePanel.Find("ConcedeMenu").activeSelf);

        // Apply shows the interstitial and reloads the scene. The old panel is destroyed, and the
        // new lobby starts with its GamePanel hidden.
        Program.Click("ConcedeButton");
        string shown = Game.Output(() =>
        {
            Program.Click("ConcedeMenu/ApplyButton");
            Program.Run(0.1f);
        });
        Assert.Contains("Ad shown: interstitial", shown);
        Assert.True(gamePanel == null);
        GameObject lobby = GameObject.Find("Menu");
        Assert.False(lobby.Find("GamePanel").activeSelf);

        // Exit to lobby also reloads, so the old Menu is destroyed and a new one appears.
        lobby.Find("GamePanel/EndPanel/ExitToLobbySprite").Click();
        Program.Run(0.1f);
        Assert.True(lobby == null);
        Assert.True(GameObject.Find("Menu") != null);
    }

    [Fact]
    public void ARewardedVideoDoublesTheEndRewards()
    {
        GameObject gamePanel = Game.Match(() => Appodeal.initialize("", Appodeal.REWARDED_VIDEO));
        EndMatch(gamePanel, 93, 6, true);
        // An extra frame runs so the end panel can show the double button, which needs a loaded
        // rewarded video.
        Program.Run(0.1f);
        GameObject button = gamePanel.Find("EndPanel/DoubleBPButton");
        Assert.True(button.activeSelf);

        Assert.Contains("Ad shown: rewarded video", Game.Output(() => button.Click()));
        // The button shows the video, doubles 435 to 870 in both prefs and label, then hides
        // itself.
        Assert.Equal(870, PlayerPrefs.GetInt("BattlePoints"));
        Assert.Equal("870", gamePanel.Get<Text>("EndPanel/Rewards").text);
        Assert.False(button.activeSelf);
    }
}
