/*
 * Keeps the player's item slots, fills them from an ItemDatabase of item definitions, and stores
 * each item's count in PlayerPrefs under "item_id_amount" plus the item id. AddItem and RemoveItem
 * change one slot and its saved count, and load_inventory rebuilds slots from those saved counts.
 * Every filled slot gets a UI object cloned from ItemPrefab; items sorted as "Case" or "Key" go
 * under parentCase and the rest under parentItem, and the dollar price is written to a different
 * panel for each group. ItemPlayer and items_prefab are parallel arrays indexed by slot. A
 * coroutine started by StartCour_deact_collider switches each object's collider on or off by its
 * height on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One item definition, or one slot's contents. In ItemPlayer, id 0 marks an empty slot; quality
/// and sorting_name choose colour and parent by exact string match.
/// </summary>
[System.Serializable]
public class Item
{
    public int id;
    public int Amount;
    public int Price;
    public float PriceDollars;
    public string quality;
    public string sorting_name;
    public string name;
    public Sprite item_icon;
}

/// <summary>
/// AddItem and RemoveItem read entry id_item - 1, so id 1 maps to Item[0]; load_inventory reads
/// entry i for saved key i + 1.
/// </summary>
public class ItemDatabase : MonoBehaviour
{
    public Item[] Item;
}


public class InventorySystemScript : MonoBehaviour
{
    /// <summary>
    /// Slot contents, changed in place. The first SlotNumber entries must be non-null, because
    /// every loop reads them.
    /// </summary>
    public Item[] ItemPlayer;
    /// <summary>
    /// The UI object for each slot, at the same index as ItemPlayer; for a slot with no object it
    /// is null or a destroyed object.
    /// </summary>
    public GameObject[] items_prefab;
    public GameObject ItemPrefab;
    public ItemDatabase ItemData;
    public Transform parentItem;
    public Transform parentCase;
    /// <summary>
    /// Number of slots every loop walks. Both arrays, and ItemData.Item for load_inventory, need at
    /// least this many entries, or indexing throws.
    /// </summary>
    public int SlotNumber;
    /// <summary>
    /// Scratch Item that AddItem fills from the database entry before copying it into a free slot;
    /// its fields are overwritten on each call.
    /// </summary>
    public Item Add_item;
    public Item Remove_item;
    /// <summary>
    /// Handle of the running deact_collider coroutine, kept so StopCour_deact_collider can stop it.
    /// </summary>
    private Coroutine deactColliderRoutine;


    private void Start()
    {


    }

    /// <summary>
    /// Logs the saved count for each key from 1 to SlotNumber, as "1 : 3".
    /// </summary>
    public void test()
    {
        for (int i = 0; i < SlotNumber; i++)
        {
            Debug.Log((i + 1) + " : " + PlayerPrefs.GetInt("item_id_amount" + (i + 1)));
        }
    }
    /// <summary>
    /// Adds one of the given item id. A slot that already holds the id grows by one; otherwise the
    /// first slot with id 0 receives a copy of the database entry and a new UI object. If no slot
    /// matches and none is free, nothing changes.
    /// </summary>
    public void AddItem(int id_item)
    {
        bool found = false;
        // An id outside 1..Item.Length throws IndexOutOfRangeException here, before any slot is
        // touched.
        Add_item.id = ItemData.Item[id_item-1].id;
        Add_item.Amount = ItemData.Item[id_item - 1].Amount;
        Add_item.quality = ItemData.Item[id_item - 1].quality;
        Add_item.sorting_name = ItemData.Item[id_item - 1].sorting_name;
        Add_item.name = ItemData.Item[id_item - 1].name;
        Add_item.item_icon = ItemData.Item[id_item - 1].item_icon;
        Add_item.Price = ItemData.Item[id_item - 1].Price;
        Add_item.PriceDollars = ItemData.Item[id_item - 1].PriceDollars;
        // Setting found stops both loops at the first match.
        for (int i = 0; i < SlotNumber && found == false; i++)
        {
            // Stacks match on the requested id, so a free slot is taken only when no slot holds
            // that id yet.
            if (ItemPlayer[i].id == id_item)
            {
                ItemPlayer[i].Amount += 1;
                // Skipped when the slot has no live object, as after sorting_item destroyed it for
                // a hidden category.
                if (items_prefab[i] != null) items_prefab[i].transform.Find("Stack Amount").gameObject.GetComponent<Text>().text = "x" + ItemPlayer[i].Amount;
                found = true;
                // The saved key uses the item id, not the slot index: id 7 with 3 in its stack
                // writes item_id_amount7 = 3.
                PlayerPrefs.SetInt("item_id_amount" + id_item, ItemPlayer[i].Amount);
            }
        }
        if (found == false)
        {
            for (int i = 0; i < SlotNumber && found == false; i++)
            {
                if (ItemPlayer[i].id == 0)
                {

                    ItemPlayer[i].id = Add_item.id;
                    // A new stack starts at the database entry's Amount, not at 1, and that value
                    // is what gets saved.
                    ItemPlayer[i].Amount = Add_item.Amount;
                    ItemPlayer[i].quality = Add_item.quality;
                    ItemPlayer[i].sorting_name = Add_item.sorting_name;
                    ItemPlayer[i].name = Add_item.name;
                    ItemPlayer[i].item_icon = Add_item.item_icon;
                    ItemPlayer[i].Price = Add_item.Price;
                    ItemPlayer[i].PriceDollars = Add_item.PriceDollars;
                    PlayerPrefs.SetInt("item_id_amount" + id_item, ItemPlayer[i].Amount);


                    // The else-if below is the exact complement of this test, so exactly one
                    // parent is chosen. localPosition is reset to zero after parenting.
                    if (ItemPlayer[i].sorting_name != "Case" && ItemPlayer[i].sorting_name != "Key")
                    {
                        items_prefab[i] = Instantiate(ItemPrefab, new Vector3(1, 1, 1), Quaternion.identity, parentItem);
                        items_prefab[i].GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                    }
                    else if (ItemPlayer[i].sorting_name == "Case" || ItemPlayer[i].sorting_name == "Key")
                    {
                        items_prefab[i] = Instantiate(ItemPrefab, new Vector3(1, 1, 1), Quaternion.identity, parentCase);
                        items_prefab[i].GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);

                    }
                    // set_quality_item reads items_prefab[i], so it has to run after Instantiate.
                    set_quality_item(i);
                    items_prefab[i].transform.Find("Image").gameObject.GetComponent<Image>().sprite = ItemPlayer[i].item_icon;
                    items_prefab[i].transform.Find("Stack Amount").gameObject.GetComponent<Text>().text = "x" + ItemPlayer[i].Amount;
                    items_prefab[i].transform.Find("NameItemText").gameObject.GetComponent<Text>().text = ItemPlayer[i].name;
                    // These child names must exist in ItemPrefab; Transform.Find returns null for
                    // a missing name, and the chained call then throws.
                    items_prefab[i].transform.Find("SellPanel").transform.Find("Image").transform.Find("NameItemText2").gameObject.GetComponent<Text>().text = ItemPlayer[i].name;
                    items_prefab[i].transform.Find("SellPanel").transform.Find("SellItem").transform.Find("PriceText").gameObject.GetComponent<Text>().text = "" + ItemPlayer[i].Price;
                    // Ordinary items show their dollar price on SellPanel, cases and keys on
                    // CasePanel.
                    if (ItemPlayer[i].sorting_name != "Case" && ItemPlayer[i].sorting_name != "Key")
                    {
                        items_prefab[i].transform.Find("SellPanel").transform.Find("SellItemDollars").transform.Find("PriceText").gameObject.GetComponent<Text>().text = "" + ItemPlayer[i].PriceDollars;
                    }
                        else items_prefab[i].transform.Find("CasePanel").transform.Find("SellItemDollars").transform.Find("PriceText").gameObject.GetComponent<Text>().text = "" + ItemPlayer[i].PriceDollars;


                    // Stops the free-slot loop once one slot has been filled.
                    found = true;
                }
            }
        }
    }
    /// <summary>
    /// Takes one of the given item id from the first slot that holds it. At Amount 1 the slot is
    /// emptied (id and Amount set to 0) and its object destroyed; otherwise the count drops by one.
    /// The new count, which can be 0, is saved under the item id. If no slot holds the id, nothing
    /// changes.
    /// </summary>
    public void RemoveItem(int id_item)
    {
        bool found = false;
        // As in AddItem, an id outside 1..Item.Length throws here.
        Remove_item.id = ItemData.Item[id_item - 1].id;
        Remove_item.Amount = ItemData.Item[id_item - 1].Amount;
        Remove_item.quality = ItemData.Item[id_item - 1].quality;
        Remove_item.sorting_name = ItemData.Item[id_item - 1].sorting_name;
        Remove_item.name = ItemData.Item[id_item - 1].name;
        Remove_item.item_icon = ItemData.Item[id_item - 1].item_icon;
        Remove_item.Price = ItemData.Item[id_item - 1].Price;
        Remove_item.PriceDollars = ItemData.Item[id_item - 1].PriceDollars;
        for (int i = 0; i < SlotNumber && found == false; i++)
        {
            if (ItemPlayer[i].id == Remove_item.id)
            {
                if (ItemPlayer[i].Amount == 1)
                {
                    Destroy(items_prefab[i]); ItemPlayer[i].id = 0; ItemPlayer[i].Amount = 0;

                }
                else ItemPlayer[i].Amount -= 1;
                found = true;
                // Destroy takes effect at the end of the frame, so right after a slot is emptied
                // this can still relabel the old object to "x0".
                if (items_prefab[i] != null) items_prefab[i].transform.Find("Stack Amount").gameObject.GetComponent<Text>().text = "x" + ItemPlayer[i].Amount;
                PlayerPrefs.SetInt("item_id_amount" + id_item, ItemPlayer[i].Amount);
            }
        }
    }
    /// <summary>
    /// Rebuilds slots from PlayerPrefs. Slot i is filled from database entry i when the count saved
    /// under key i + 1 is positive, so key 3 holding 2 puts Item[2] with Amount 2 into slot 2.
    /// Slots with no positive count are left as they are. An existing object in a filled slot is
    /// replaced in the array without being destroyed here; all_item_vision destroys all objects
    /// before calling this.
    /// </summary>
    public void load_inventory()
    {
        for (int i = 0; i < SlotNumber; i++)
        {
            // GetInt returns 0 for a missing key, so items never saved are skipped.
            int ItemPlayerAmount = PlayerPrefs.GetInt("item_id_amount" + (i + 1));
            if (ItemPlayerAmount > 0)
            {
                ItemPlayer[i].id = ItemData.Item[i].id;
                ItemPlayer[i].Amount = ItemPlayerAmount;
                ItemPlayer[i].quality = ItemData.Item[i].quality;
                ItemPlayer[i].sorting_name = ItemData.Item[i].sorting_name;
                ItemPlayer[i].name = ItemData.Item[i].name;
                ItemPlayer[i].item_icon = ItemData.Item[i].item_icon;
                ItemPlayer[i].Price = ItemData.Item[i].Price;
                ItemPlayer[i].PriceDollars = ItemData.Item[i].PriceDollars;
                if (ItemPlayer[i].sorting_name != "Case" && ItemPlayer[i].sorting_name != "Key")
                {
                    items_prefab[i] = Instantiate(ItemPrefab, new Vector3(1, 1, 1), Quaternion.identity, parentItem);
                    items_prefab[i].GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                }
                else if (ItemPlayer[i].sorting_name == "Case" || ItemPlayer[i].sorting_name == "Key")
                {
                    items_prefab[i] = Instantiate(ItemPrefab, new Vector3(1, 1, 1), Quaternion.identity, parentCase);
                    items_prefab[i].GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                }
                set_quality_item(i);
                items_prefab[i].transform.Find("Image").gameObject.GetComponent<Image>().sprite = ItemPlayer[i].item_icon;
                items_prefab[i].transform.Find("Stack Amount").gameObject.GetComponent<Text>().text = "x" + ItemPlayer[i].Amount;
                items_prefab[i].transform.Find("NameItemText").gameObject.GetComponent<Text>().text = ItemPlayer[i].name;
                items_prefab[i].transform.Find("SellPanel").transform.Find("Image").transform.Find("NameItemText2").gameObject.GetComponent<Text>().text = ItemPlayer[i].name;
                items_prefab[i].transform.Find("SellPanel").transform.Find("SellItem").transform.Find("PriceText").gameObject.GetComponent<Text>().text = "" + ItemPlayer[i].Price;
                if (ItemPlayer[i].sorting_name != "Case" && ItemPlayer[i].sorting_name != "Key")
                items_prefab[i].transform.Find("SellPanel").transform.Find("SellItemDollars").transform.Find("PriceText").gameObject.GetComponent<Text>().text = "" + ItemPlayer[i].PriceDollars;
                    else items_prefab[i].transform.Find("CasePanel").transform.Find("SellItemDollars").transform.Find("PriceText").gameObject.GetComponent<Text>().text = "" + ItemPlayer[i].PriceDollars;

            }
        }
    }

    /// <summary>
    /// Writes each slot's Amount under its item id; each empty slot writes item_id_amount0 = 0.
    /// </summary>
    public void save_inventory()
    {
        for (int i = 0; i < SlotNumber; i++)
        {
            PlayerPrefs.SetInt("item_id_amount" + ItemPlayer[i].id, ItemPlayer[i].Amount);
        }
    }

    /// <summary>
    /// Sets the saved counts for keys 1 to SlotNumber to zero and empties the id and Amount of
    /// every slot; the UI objects are left in place.
    /// </summary>
    public void remove_all_item()
    {
        for (int i = 0; i < SlotNumber; i++)
        {
            PlayerPrefs.SetInt("item_id_amount" + (i+1),0);
            ItemPlayer[i].id = 0;
            ItemPlayer[i].Amount = 0;
        }
    }
    /// <summary>
    /// Destroys every slot object, then recreates objects only for slots with a positive Amount.
    /// Slots whose sorting_name equals type_sorting go under parentItem, and "Case" or "Key" slots
    /// go under parentCase. Other slots keep a destroyed reference until the next rebuild. Passing
    /// "Case" or "Key" as type_sorting sends those slots through the first branch, under
    /// parentItem, with their dollar price on SellPanel.
    /// </summary>
    public void sorting_item(string type_sorting)
    {
        for (int i = 0; i < SlotNumber; i++)
        {
            Destroy(items_prefab[i]);
        }
        for (int i = 0; i < SlotNumber; i++)
        {
            if (ItemPlayer[i].sorting_name == type_sorting || ItemPlayer[i].sorting_name == "Case" || ItemPlayer[i].sorting_name == "Key")
            {
                if (ItemPlayer[i].Amount > 0)
                {
                if (ItemPlayer[i].sorting_name == type_sorting && ItemPlayer[i].Amount > 0)
                {
                    items_prefab[i] = Instantiate(ItemPrefab, new Vector3(1, 1, 1), Quaternion.identity, parentItem);
                    items_prefab[i].GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                    set_quality_item(i);
                    items_prefab[i].transform.Find("Image").gameObject.GetComponent<Image>().sprite = ItemPlayer[i].item_icon;
                    items_prefab[i].transform.Find("Stack Amount").gameObject.GetComponent<Text>().text = "x" + ItemPlayer[i].Amount;
                    items_prefab[i].transform.Find("NameItemText").gameObject.GetComponent<Text>().text = ItemPlayer[i].name;
                    items_prefab[i].transform.Find("SellPanel").transform.Find("Image").transform.Find("NameItemText2").gameObject.GetComponent<Text>().text = ItemPlayer[i].name;
                    items_prefab[i].transform.Find("SellPanel").transform.Find("SellItem").transform.Find("PriceText").gameObject.GetComponent<Text>().text = "" + ItemPlayer[i].Price;
                        items_prefab[i].transform.Find("SellPanel").transform.Find("SellItemDollars").transform.Find("PriceText").gameObject.GetComponent<Text>().text = "" + ItemPlayer[i].PriceDollars;
                }
                else if (ItemPlayer[i].sorting_name == "Case" || ItemPlayer[i].sorting_name == "Key")
                {

                    if (ItemPlayer[i].Amount > 0)
                    {
                        items_prefab[i] = Instantiate(ItemPrefab, new Vector3(1, 1, 1), Quaternion.identity, parentCase);
                        items_prefab[i].GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                        set_quality_item(i);
                        items_prefab[i].transform.Find("Image").gameObject.GetComponent<Image>().sprite = ItemPlayer[i].item_icon;
                        items_prefab[i].transform.Find("Stack Amount").gameObject.GetComponent<Text>().text = "x" + ItemPlayer[i].Amount;
                        items_prefab[i].transform.Find("NameItemText").gameObject.GetComponent<Text>().text = ItemPlayer[i].name;
                        items_prefab[i].transform.Find("SellPanel").transform.Find("Image").transform.Find("NameItemText2").gameObject.GetComponent<Text>().text = ItemPlayer[i].name;
                        items_prefab[i].transform.Find("SellPanel").transform.Find("SellItem").transform.Find("PriceText").gameObject.GetComponent<Text>().text = "" + ItemPlayer[i].Price;
                        items_prefab[i].transform.Find("CasePanel").transform.Find("SellItemDollars").transform.Find("PriceText").gameObject.GetComponent<Text>().text = "" + ItemPlayer[i].PriceDollars;
                    }

                }
                }
            }
        }
    }

    /// <summary>
    /// Clears every slot and its object, then reloads from PlayerPrefs, so all categories show
    /// again after sorting_item has filtered them.
    /// </summary>
    public void all_item_vision()
    {
        for (int i = 0; i < SlotNumber; i++)
        {
            Destroy(items_prefab[i]);
            ItemPlayer[i].id = 0;
            ItemPlayer[i].Amount = 0;
        }
        load_inventory();
    }

    /// <summary>
    /// Tints the slot's Quality_item image by its quality string; a quality that matches no case
    /// keeps the prefab's own colour. The sorting_name switch runs second, so cases and keys always
    /// end with alpha 0, whatever their quality.
    /// </summary>
    public void set_quality_item(int number_prefab)
    {
        switch (ItemPlayer[number_prefab].quality)
        {
            case "Common":
                items_prefab[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(69, 69, 69, 255);
                break;
            case "Uncommon":
                items_prefab[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(12, 98, 96, 255);
                break;
            case "Rare":
                items_prefab[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(65, 105, 149, 255);
                break;
            case "Mythical":
                items_prefab[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(90, 79, 184, 255);
                break;
            case "Legendary":
                items_prefab[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(154, 83, 151, 255);
                break;
            case "Ancient":
                items_prefab[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(179, 46, 32, 255);
                break;

        }
        switch (ItemPlayer[number_prefab].sorting_name)
        {
            case "Case":
                items_prefab[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
                break;
            case "Key":
                items_prefab[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
                break;
        }
    }

    /// <summary>
    /// Each call starts a new coroutine and overwrites the stored handle, so
    /// StopCour_deact_collider can stop only the latest one.
    /// </summary>
    public void StartCour_deact_collider()
    {

        deactColliderRoutine = StartCoroutine(deact_collider());
    }

    public void StopCour_deact_collider()
    {
        if (deactColliderRoutine != null)
        {
            StopCoroutine(deactColliderRoutine);
            deactColliderRoutine = null;
        }
    }

    /// <summary>
    /// Loops until stopped. Case and key objects stay clickable only while their world y lies
    /// between -4.3 and -2, other items only between -1 and 3. Outside its band an object loses its
    /// collider and its panel is hidden, and its Animator is told to close if it is in the open
    /// state (layer 1 for cases and keys, layer 0 for items).
    /// </summary>
    IEnumerator deact_collider()
    {
        while(true)
        {
            for (int i = 0; i < SlotNumber; i++)
            {
                if (ItemPlayer[i].sorting_name == "Case" || ItemPlayer[i].sorting_name == "Key")
                {
                    if (items_prefab[i] != null)
                    {
                        // A case at y = -3 keeps its collider; at y = -1.5 the collider is
                        // disabled and its CasePanel hidden.
                        if (items_prefab[i].GetComponent<RectTransform>().position.y > -2 || items_prefab[i].GetComponent<RectTransform>().position.y < -4.3)
                        {
                            items_prefab[i].GetComponent<BoxCollider2D>().enabled = false;
                            if(items_prefab[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(1).IsName("CaseOpenAnimOnStay"))
                            {
                                items_prefab[i].GetComponent<Animator>().SetBool("CaseClose",true);
                            }
                            items_prefab[i].transform.Find("CasePanel").gameObject.SetActive(false);
                        }
                        else items_prefab[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    

                }
                else
                {
                    if (items_prefab[i] != null)
                    {
                        // An item at y = 0 stays clickable; at y = 3.5 it loses its collider and
                        // its SellPanel.
                        if (items_prefab[i].GetComponent<RectTransform>().position.y < -1 || items_prefab[i].GetComponent<RectTransform>().position.y > 3)
                        {
                            items_prefab[i].GetComponent<BoxCollider2D>().enabled = false;
                            if (items_prefab[i].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("ItemSellOnStay"))
                            {
                                items_prefab[i].GetComponent<Animator>().SetBool("Close", true);
                            }
                            items_prefab[i].transform.Find("SellPanel").gameObject.SetActive(false);
                        }
                        else
                        {
                            items_prefab[i].GetComponent<BoxCollider2D>().enabled = true;
                        }
                    }

                   

                }

            }
            // Yields each pass so the loop runs again on a later frame instead of blocking.
            yield return new WaitForSeconds(0f);
        }
        
    }


}
