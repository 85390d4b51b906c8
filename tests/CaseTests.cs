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

                Assert.Equal(4 - opened, inventory.ItemPlayer[crate - 1].Amount);
                Assert.True(menu.Find("RECEIVED").activeSelf);
                string name = menu.Get<Text>("RECEIVED/Image/name_item").text;
                Item given = menu.Get<ItemDatabase>("ItemDatabase").Item.Single(item => item.name == name);
                Assert.Contains(given.id, cases[caseId - 1].Case_IdItem);
                Assert.Equal(rolled.GetValue(caseRandom), given.quality);
                Assert.True(PlayerPrefs.GetInt("item_id_amount" + given.id) > 0);
            }
        Assert.Equal(0, PlayerPrefs.GetInt("item_id_amount93"));
    }
}
