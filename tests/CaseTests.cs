/*
 * Builds the main menu through Game.Menu, seeding PlayerPrefs first, then works the crate screens
 * with clicks and checks what they leave in UI text, in PlayerPrefs and in CaseSystemRandom's
 * private quality_item. The first test opens crate 86 (case list 1) and crate 85 (case list 3)
 * four times each. The preview test counts the items laid out for cases 1 and 3. The last two
 * tests buy keys, stored as item 93, for the Gamescom crate 85 at $2.5 each, starting from $10.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CaseTests
{
    [Fact]
    public void OpeningACrateGivesAnItemOfTheRolledRarityFromItsList()
    {
        GameObject menu = Game.Menu(() =>
        {
            PlayerPrefs.SetInt("item_id_amount85", 4);
            PlayerPrefs.SetInt("item_id_amount86", 4);
            PlayerPrefs.SetInt("item_id_amount93", 4);
        });
        var inventory = menu.Get<InventorySystemScript>("ItemScriptSystem");
        var caseRandom = menu.Get<CaseSystemRandom>("CaseSystem");
        var cases = menu.Get<CaseSystemItemCreate>("CaseSystem").CaseItems;
        FieldInfo rolled = typeof(CaseSystemRandom).GetField("quality_item", BindingFlags.Instance | BindingFlags.NonPublic);

        foreach ((int crate, int caseId) in new[] { (86, 1), (85, 3) })
            for (int opened = 1; opened <= 4; opened++)
            {
                inventory.items_prefab[crate - 1].Find("CasePanel/OpenButton").Click();

                // Each opening takes one crate: from 4 seeded, the count reads 3, 2, 1 and then 0.
                Assert.Equal(4 - opened, inventory.ItemPlayer[crate - 1].Amount);
                Assert.True(menu.Find("RECEIVED").activeSelf);
                string name = menu.Get<Text>("RECEIVED/Image/name_item").text;
                Item given = menu.Get<ItemDatabase>("ItemDatabase").Item.Single(item => item.name == name);
                Assert.Contains(given.id, cases[caseId - 1].Case_IdItem);
                // The rarity that was rolled for this opening is read from the private field and
                // must equal the given item's quality.
                Assert.Equal(rolled.GetValue(caseRandom), given.quality);
                Assert.True(PlayerPrefs.GetInt("item_id_amount" + given.id) > 0);
            }
        // Four keys were seeded, and the test expects the eight openings to have used them all.
        Assert.Equal(0, PlayerPrefs.GetInt("item_id_amount93"));
    }

    [Fact]
    public void ThePreviewLaysOutTheCasesItemsInRarityColours()
    {
        GameObject menu = Game.Menu();
        var preview = menu.Get<CaseSystemItemCreate>("CaseSystem");

        preview.Create_case(1);
        Assert.Equal(24, preview.ParentItem.childCount);
        Assert.Equal(new Color32(179, 46, 32, 255), preview.prefab_CaseItem[23].Find("Quality_item").Tint());

        preview.Create_case(3);
        // Case 3 lays out no regular items, only 8 bonus items and 11 case bonuses; item 19 (index
        // 18) gets a fully transparent rarity tint.
        Assert.Equal(0, preview.ParentItem.childCount);
        Assert.Equal(8, preview.ParentItemBonus.childCount);
        Assert.Equal(11, preview.ParentCaseBonus.childCount);
        Assert.Equal(0, preview.prefab_CaseItem[18].Find("Quality_item").Tint().a);
    }

    /// <summary>The case panel of a Gamescom crate's view, with $10 to spend.</summary>
    static GameObject GamescomCratePanel(out GameObject menu)
    {
        menu = Game.Menu(() =>
        {
            PlayerPrefs.SetInt("item_id_amount85", 1);
            PlayerPrefs.SetFloat("Dollars", 10f);
        });
        return menu.Get<InventorySystemScript>("ItemScriptSystem").items_prefab[84].Find("CasePanel");
    }

    [Fact]
    public void KeysBoughtWithDollarsOpenTheGamescomCrate()
    {
        GameObject panel = GamescomCratePanel(out GameObject menu);
        Program.Click("InventoryButton");
        Program.Run(0.1f);
        // With no keys bought yet, the panel shows x0 and the open button stays hidden.
        Assert.Equal("x0", panel.Get<Text>("CountKeys").text);
        Assert.False(panel.Find("OpenButton1").activeSelf);

        panel.Find("plus_keys").Click();
        // One press from the starting count of 1 gives 2 keys at $2.5 each, which is $5; buying
        // them takes $10 down to $5.
        Assert.Equal("BUY KEY $5", panel.Get<Text>("PriceKeysBuy").text);
        panel.Find("Buy_key_button").Click();
        Assert.Equal(5f, PlayerPrefs.GetFloat("Dollars"));
        Assert.Equal(2, PlayerPrefs.GetInt("item_id_amount93"));
        Program.Run(0.1f);
        Assert.Equal("x2", panel.Get<Text>("CountKeys").text);
        Assert.True(panel.Find("OpenButton1").activeSelf);

        panel.Find("OpenButton1").Click();
        Assert.Equal(0, PlayerPrefs.GetInt("item_id_amount85"));
        Assert.Equal(1, PlayerPrefs.GetInt("item_id_amount93"));
        Assert.True(menu.Find("RECEIVED").activeSelf);
        // Opening uses one crate and one key, shows the received item and closes the crate panel.
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void KeyCountStaysWithin1And40AndNeedsEnoughDollars()
    {
        GameObject panel = GamescomCratePanel(out _);

        panel.Find("minus_keys").Click();
        Assert.Equal("1", panel.Get<Text>("NumberKeysBuy").text);
        Assert.Equal("BUY KEY $2.5", panel.Get<Text>("PriceKeysBuy").text);
        // 45 presses stop at 40 keys, whose price of $100 is more than the $10 on hand.
        for (int press = 0; press < 45; press++) panel.Find("plus_keys").Click();
        Assert.Equal("40", panel.Get<Text>("NumberKeysBuy").text);
        Assert.Equal("BUY KEY $100", panel.Get<Text>("PriceKeysBuy").text);

        // The refused purchase prints a message and leaves the dollars and the key count
        // unchanged.
        Assert.Contains("You don't have money", Game.Output(() => panel.Find("Buy_key_button").Click()));
        Assert.Equal(10f, PlayerPrefs.GetFloat("Dollars"));
        Assert.Equal(0, PlayerPrefs.GetInt("item_id_amount93"));
    }
}
