/*
 * Tests for the reward crates bought with BattlePoints. Each purchase raises the crate's price up
 * to a cap, and at the cap a timer appears and later resets the price. Buying fails when points
 * run short.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardTests
{
    [Fact]
    public void RewardsSellCratesForBattlePoints()
    {
        GameObject menu = Game.Menu(() => PlayerPrefs.SetInt("BattlePoints", 5000));
        Program.Click("RewardsButton");
        Program.Run(0.1f);
        // Prices display with thousands separators.
        Assert.Equal("700", menu.Get<Text>("RewardsPanel/RandomCratePrice").text);
        Assert.Equal("1,200", menu.Get<Text>("RewardsPanel/GamescomCratePrice").text);

        // The random crate costs 700 and gives item 86 or 87. Its next price is 1400.
        Program.Click("ReceiveButtonRewardsRandomCrate");
        Assert.Equal(4300, PlayerPrefs.GetInt("BattlePoints"));
        Assert.Equal("1,400", menu.Get<Text>("RewardsPanel/RandomCratePrice").text);
        Assert.Equal(1, PlayerPrefs.GetInt("item_id_amount86") + PlayerPrefs.GetInt("item_id_amount87"));

        // The Gamescom crate costs 1200, gives item 85 and doubles to 2400.
        Program.Click("ReceiveButtonRewardsGamescom");
        Assert.Equal(3100, PlayerPrefs.GetInt("BattlePoints"));
        Assert.Equal("2,400", menu.Get<Text>("RewardsPanel/GamescomCratePrice").text);
        Assert.Equal(1, PlayerPrefs.GetInt("item_id_amount85"));

        menu.Find("RECEIVED").SetActive(true);
        Program.Click("RECEIVED/Image/CancelButton");
        Assert.False(menu.Find("RECEIVED").activeSelf);
    }

    [Fact]
    public void PricesStepUpToTheTimerWhichResetsThem()
    {
        GameObject menu = Game.Menu(() => PlayerPrefs.SetInt("BattlePoints", 30000));
        Program.Click("RewardsButton");
        Program.Run(0.1f);
        // The five buys cost 14,700 of the 30,000. At the cap of 7000, the timer shows.
        foreach (int price in new[] { 700, 1400, 2800, 4200, 5600 })
        {
            Assert.Equal(price, PlayerPrefs.GetInt("PriceRandomCrate"));
            Program.Click("ReceiveButtonRewardsRandomCrate");
        }
        Assert.Equal("7,000", menu.Get<Text>("RewardsPanel/RandomCratePrice").text);
        Assert.True(menu.Find("RewardsPanel/RandomCrateTimer").activeSelf);

        // Two buys at the cap cost 14,000 and leave 1300. A third fails because 1300 is less than
        // 7000.
        Program.Click("ReceiveButtonRewardsRandomCrate");
        Program.Click("ReceiveButtonRewardsRandomCrate");
        Assert.Equal(1300, PlayerPrefs.GetInt("BattlePoints"));
        Program.Click("ReceiveButtonRewardsRandomCrate");
        Assert.Equal(1300, PlayerPrefs.GetInt("BattlePoints"));
        Assert.Equal(7000, PlayerPrefs.GetInt("PriceRandomCrate"));

        // The timer label shows minutes and seconds without padding. When it expires, the price
        // drops back to 700 and the timer hides.
        Program.Run(597);
        Assert.Equal("0:1", menu.Get<Text>("RewardsPanel/RandomCrateTimer").text);
        Program.Run(3);
        Assert.Equal(700, PlayerPrefs.GetInt("PriceRandomCrate"));
        Assert.Equal("700", menu.Get<Text>("RewardsPanel/RandomCratePrice").text);
        Assert.False(menu.Find("RewardsPanel/RandomCrateTimer").activeSelf);
    }
}
