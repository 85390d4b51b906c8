/*
 * Tests for the inventory, built on the saved item_id_amount keys: each test sets prefs before the
 * menu loads, and the inventory builds its item views from those keys. The tests then check the
 * stack labels and names, the sorting panel's slot filter, the clickable band, adding and removing
 * items, and the saved inventory value.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests
{
    [Fact]
    public void TheInventoryShowsSavedItemsAndFiltersThemBySlot()
    {
        GameObject menu = Game.Menu(() =>
        {
            // Each item's count is stored under its own key suffix, and the views are built from
            // these values when the menu starts.
            PlayerPrefs.SetInt("item_id_amount1", 3);
            PlayerPrefs.SetInt("item_id_amount2", 1);
            PlayerPrefs.SetInt("item_id_amount86", 1);
        });
        var inventory = menu.Get<InventorySystemScript>("ItemScriptSystem");
        GameObject beanie = inventory.items_prefab[0];
        Assert.Equal("x3", beanie.Get<Text>("Stack Amount").text);
        Assert.Equal("OLIVE BEANIE", beanie.Get<Text>("NameItemText").text);
        Assert.Equal("0.05", beanie.Get<Text>("SellPanel/SellItemDollars/PriceText").text);
        Assert.Equal(new Color32(69, 69, 69, 255), beanie.Find("Quality_item").Tint());
        Assert.Equal("Items", beanie.transform.parent.name);
        // In this test, the crate saved under suffix 86 is read back from index 85, and it sits
        // under Cases rather than Items.
        GameObject crate = inventory.items_prefab[85];
        Assert.Equal("Cases", crate.transform.parent.name);
        // A crate's quality marker has zero alpha, so its tint is invisible.
        Assert.Equal(0, crate.Find("Quality_item").Tint().a);

        Program.Click("InventoryButton");
        // Head keeps item 1 and the crate but hides item 2, leaving that view null.
        Program.Click("HeadSprite");
        Assert.True(menu.Find("InventoryPanel/SortingPanel").activeSelf);
        Assert.Equal("Head", menu.Get<Text>("InventoryPanel/SortingPanel/TextSort").text);
        Assert.True(inventory.items_prefab[0] != null);
        Assert.True(inventory.items_prefab[1] == null);
        Assert.True(inventory.items_prefab[85] != null);
        // Clicking the same slot a second time clears the filter, so item 2's view comes back.
        Program.Click("HeadSprite");
        Assert.True(inventory.items_prefab[1] != null);
        Program.Click("EyesSprite");
        // Clicking the sorting panel itself closes it, and beanie stays shown because the Eyes
        // filter has been replaced.
        Program.Click("SortingPanel");
        Assert.True(inventory.items_prefab[0] != null);
        Assert.False(menu.Find("InventoryPanel/SortingPanel").activeSelf);

        // Views outside the visible band lose their click while the inventory is open.
        inventory.items_prefab[0].transform.localPosition = new Vector3(0, 5, 0);
        // The colliders are refreshed only on a frame, so one frame must run before the check.
        Program.Run(0.1f);
        Assert.False(inventory.items_prefab[0].GetComponent<BoxCollider2D>().enabled);
        Assert.True(inventory.items_prefab[1].GetComponent<BoxCollider2D>().enabled);
        Assert.True(inventory.items_prefab[85].GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void AddItemStacksAndRemoveItemEmptiesTheSlotAtTheLastUnit()
    {
        GameObject menu = Game.Menu();
        var inventory = menu.Get<InventorySystemScript>("ItemScriptSystem");

        inventory.AddItem(5);
        inventory.AddItem(5);
        Assert.Equal(5, inventory.ItemPlayer[0].id);
        Assert.Equal(2, inventory.ItemPlayer[0].Amount);
        Assert.Equal("x2", inventory.items_prefab[0].Get<Text>("Stack Amount").text);
        Assert.Equal(2, PlayerPrefs.GetInt("item_id_amount5"));

        inventory.RemoveItem(5);
        Assert.Equal("x1", inventory.items_prefab[0].Get<Text>("Stack Amount").text);
        inventory.RemoveItem(5);
        // When the last unit goes, the slot resets to id 0 and its view is destroyed.
        Assert.Equal(0, inventory.ItemPlayer[0].id);
        Assert.True(inventory.items_prefab[0] == null);
        Assert.Equal(0, PlayerPrefs.GetInt("item_id_amount5"));

        inventory.AddItem(6);
        // Id 7 is not held, so removing it leaves item 6's amount at 1.
        inventory.RemoveItem(7);
        Assert.Equal(1, inventory.ItemPlayer[0].Amount);

        // A full inventory drops a new item.
        inventory.SlotNumber = 2;
        // With two slots, items 6 and 8 fill them, and item 9 is neither saved nor given slot 2.
        inventory.AddItem(8);
        inventory.AddItem(9);
        Assert.Equal(0, PlayerPrefs.GetInt("item_id_amount9"));
        Assert.Equal(0, inventory.ItemPlayer[2].id);
    }

    [Fact]
    public void TheInventoryValueTotalsPriceTimesAmount()
    {
        Game.Menu(() =>
        {
            PlayerPrefs.SetInt("item_id_amount24", 2);
            PlayerPrefs.SetInt("item_id_amount1", 3);
        });
        // The value is 2 × price(24) + 3 × 0.05 = 50.15, which puts item 24 at 25.
        Assert.Equal(50.15, PlayerPrefs.GetFloat("InventoryPrice"), 3);
    }
}
