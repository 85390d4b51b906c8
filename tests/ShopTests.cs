/*
 * Tests that shop packs pay only after the store reports a successful payment. Buying no_ads turns
 * ads off, hides the banner, and keeps it hidden in the next menu.
 */
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class ShopTests
{
    [Fact]
    public void PacksPayOnlyOnceTheStoreTakesPayment()
    {
        GameObject menu = Game.Menu(() =>
        {
            Appodeal.initialize("", Appodeal.BANNER);
            PlayerPrefs.SetString("GooglePlayBuy", "Yes");
        });
        Program.Click("ShopButton");
        GameObject starter = menu.Find("ShopPanel/Starter_pack");

        // Payments fail unless PaymentsSucceed is set, so this click gives nothing.
        starter.Click();
        Assert.Equal(0, PlayerPrefs.GetInt("BattlePoints"));
        Assert.False(PurchaseManager.CheckBuyState("no_ads"));

        UnityPurchasing.PaymentsSucceed = true;
        starter.Click();
        Assert.Equal(15000, PlayerPrefs.GetInt("BattlePoints"));
        string shown = Game.Output(() => menu.Find("ShopPanel/No_ads").Click());
        // no_ads saves Ads as "No" and hides the banner at once.
        Assert.True(PurchaseManager.CheckBuyState("no_ads"));
        Assert.Equal("No", PlayerPrefs.GetString("Ads"));
        Assert.Contains("Ad hidden: banner", shown);

        // The next menu finds no_ads bought and shows no banner.
        string reloaded = Game.Output(() =>
        {
            // Loading scene 1 again rebuilds the menu, which finds no_ads bought and shows no
            // banner.
            SceneManager.LoadScene(1);
            Program.Run(0.1f);
        });
        Assert.DoesNotContain("banner", reloaded);
        Assert.Equal("No", PlayerPrefs.GetString("Ads"));
    }
}
