/*
 * Opens crates and sets from the player's inventory and grants what they contain.
 * give_id_case_and_give_item maps a crate's display name to a CaseItems slot and to the inventory
 * ids to remove, then calls Random_Item. For crates, Random_Item rolls a quality tier and hands
 * off to random_quality_item, which picks one matching item, removes the crate and fills
 * ReceivedPanel; for sets, give_items grants every listed item. The removal ids live in fields, so
 * give_id_case_and_give_item must run first for the right crate to be removed.
 * Random_rewards_crate separately adds one of two crates to the inventory.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Serialization;

public class CaseSystemRandom : MonoBehaviour
{

    public InventorySystemScript Inventory;
    public CaseSystemItemCreate CaseSystem;
    public ItemDatabase ItemDatabase;
    /// <summary>
    /// Last rolled tier name; Random_Item writes it and passes it straight on, so it only matters
    /// during one opening.
    /// </summary>
    protected string quality_item;
    /// <summary>
    /// Inventory ids of the opened crate and, for the Gamescom crate only, its key;
    /// give_id_case_and_give_item sets them and they keep their last value until the next
    /// recognised name.
    /// </summary>
    protected int delcase_id;
    protected int delkey_id;
    public GameObject ReceivedPanel;
    public GameObject ReceivedPanelBonus;
    

    public void Random_rewards_crate()
    {
        // The int overload of Range excludes the upper bound, so Random_variant is 1..99: 51..99
        // (49 values) gives item 86 and 1..50 (50 values) gives item 87.
        int Random_variant = Random.Range(1, 100);
        
        if (Random_variant > 50)
        {
            Inventory.AddItem(86); //id в бд предмета случайный пак Survivor's Crate
        }
        else
        {
            Inventory.AddItem(87); //id в бд предмета случайный пак Wanderer's Crate
        }
       
    }

    public void give_id_case_and_give_item(string name_case) //Функция по обработке какой кейс был приобретен и дальнейшая передача в функцию Random_item
    {
        // case_id selects CaseItems[case_id - 1]; a name matching no case leaves it 0, which no
        // branch of Random_Item handles, so nothing is granted or removed.
        int case_id = 0;
        switch (name_case)
        {
            
            case "SURVIVOR CRATE":
                case_id = 1;
                delcase_id = 86; //id в бд для удаления кейса
                break;
            case "WANDERER CRATE":
                case_id = 2;
                delcase_id = 87; //id в бд для удаления кейса
                break;
            // Only this crate also sets delkey_id, which random_quality_item removes after
            // granting the prize.
            case "GAMESCOM INVITATIONAL CRATE":
                case_id = 3;
                delcase_id = 85;
                delkey_id = 93; //id в бд для удаления ключа
                break;
            // Ids 4 to 14 are sets: Random_Item gives all their items instead of rolling one.
            case "TRACKSUIT SET":
                case_id = 4;
                delcase_id = 81;
                break;
            case "IVORY SCHOOL UNIFORM SET (FEMALE)":
                case_id = 5;
                delcase_id = 80;
                break;
            case "IVORY SCHOOL UNIFORM SET (MALE)":
                case_id = 6;
                delcase_id = 79;
                break;
            case "INSTRUCTOR SET":
                case_id = 7;
                delcase_id = 78;
                break;   
            case "TUXEDO SET (FEMALE)":
                case_id = 8;
                delcase_id = 77;
                break;   
            case "TUXEDO SET (MALE)":
                case_id = 9;
                delcase_id = 76;
                break;  
            case "TRACKSUIT SET (YELLOW)":
                case_id = 10;
                delcase_id = 75;
                break;
            case "BLUE SCHOOL UNIFORM SET (FEMALE)":
                case_id = 11;
                delcase_id = 74;
                break;   
            case "BLUE SCHOOL UNIFORM SET (MALE)":
                case_id = 12;
                delcase_id = 73;
                break; 
            case "BLACK SCHOOL UNIFORM SET (FEMALE)":
                case_id = 13;
                delcase_id = 72;
                break;    
            case "BLACK SCHOOL UNIFORM SET (MALE)":
                case_id = 14;
                delcase_id = 71;
                break;    
        }
        Random_Item(case_id);
    }
    
    public void Random_Item(int id_case) //Функция по работе с генерацией предметов выпавшему от кейса
    {
        // Crates 1 and 2 share one table over 1..9999 (the upper bound is exclusive): Common 7000
        // values, Uncommon 2000, Rare 750, Mythical 150, Legendary 84, Ancient 15. For example, a
        // roll of 9800 falls in 9751..9900 and gives Mythical.
        if (id_case == 1 || id_case == 2) //Промежуток от которого начинают создавать предмет Random.Range(От,до)
        {
            int id_random_item = Random.Range(1, 10000);
            if (id_random_item <= 7000)
            {
                quality_item = "Common"; //Качество предмета (Common,Uncommon,Rare,Mythical,Legendary,Ancient)
            }
            else if (id_random_item > 7000 && id_random_item <= 9000)
            {
                quality_item = "Uncommon";
            }
            else if (id_random_item > 9000 && id_random_item <= 9750)
            {
                quality_item = "Rare";
            }
            else if (id_random_item > 9750 && id_random_item <= 9900)
            {
                quality_item = "Mythical";
            }
            else if (id_random_item > 9900 && id_random_item <= 9984)
            {
                quality_item = "Legendary";
            }
            else if (id_random_item > 9984 && id_random_item <= 10000)
            {
                quality_item = "Ancient";
            }

            random_quality_item(quality_item, id_case);
      }
        // Crate 3 has no Common tier: Uncommon takes 8000 values, Rare 1600, Mythical 320,
        // Legendary 64 and Ancient 15 of the 9999.
        if (id_case == 3)
        {
            int id_random_item = Random.Range(1, 10000);
            if (id_random_item <= 8000)
            {
                quality_item = "Uncommon"; //Качество предмета (Common,Uncommon,Rare,Mythical,Legendary,Ancient)
            }
            else if (id_random_item > 8000 && id_random_item <= 9600)
            {
                quality_item = "Rare";
            }
            else if (id_random_item > 9600 && id_random_item <= 9920)
            {
                quality_item = "Mythical";
            }
            else if (id_random_item > 9920 && id_random_item <= 9984)
            {
                quality_item = "Legendary";
            }
            else if (id_random_item > 9984 && id_random_item <= 10000)
            {
                quality_item = "Ancient";
            }

            random_quality_item(quality_item, id_case);
            
        }
        // Ids above 3 skip rolling and grant the whole set.
        if (id_case > 3)
        {
            give_items(id_case);
            
        }
    }

    /// <summary>
    /// Adds every item listed for the case without removing the crate or touching the panels;
    /// give_items does the same after removing the crate.
    /// </summary>
    public void add_item_case(int id_case)
    {
        for (int index = 0; index < CaseSystem.CaseItems[id_case - 1].Case_IdItem.Length; index++)
        {
            Inventory.AddItem(CaseSystem.CaseItems[id_case - 1].Case_IdItem[index]);
        }
    }
    
    /// <summary>
    /// The quality_item parameter hides the field of the same name. Item ids are 1-based, so each
    /// is looked up at ItemDatabase.Item[id - 1].
    /// </summary>
    private void random_quality_item(string quality_item, int id_case)
    {
        int target_value = 0;
        int target_value_set = 0;
        // Both buffers hold at most 30 ids; a 31st match in one case would throw
        // IndexOutOfRangeException.
        int[] items_id = new int[30];
        int[] items_id_set = new int[30];
        
        // Collects the case's items whose database quality equals the rolled tier; target_value
        // ends as their count.
        for (int index = 0; index < CaseSystem.CaseItems[id_case - 1].Case_IdItem.Length; index++)
        {
            if (ItemDatabase.Item[CaseSystem.CaseItems[id_case - 1].Case_IdItem[index]-1].quality == quality_item)
            {
                items_id[target_value] = CaseSystem.CaseItems[id_case - 1].Case_IdItem[index];
               target_value++;
            }
        }
       
        if (id_case == 3)
        {
            // Range(1, 101) gives 1..100, so the bonus Set item comes with a 1-in-100 chance, on
            // top of the normal prize.
            int set_Bonus = Random.Range(1, 101);
            if (set_Bonus == 100)
            {
                for (int index = 0; index < CaseSystem.CaseItems[id_case - 1].Case_IdItem.Length; index++)
                {
                    if (ItemDatabase.Item[CaseSystem.CaseItems[id_case - 1].Case_IdItem[index]-1].quality == "Set")
                    {
                        items_id_set[target_value_set] = CaseSystem.CaseItems[id_case - 1].Case_IdItem[index];
                        target_value_set++;
                    }
                }
                // Picks a 1-based position among the collected Set items, hence the index
                // target_set - 1; this assumes the case lists at least one Set item.
                int target_set = Random.Range(1, target_value_set + 1);
                Inventory.AddItem(items_id_set[target_set - 1]);
                ReceivedPanelBonus.SetActive(true);
                // Transform.Find returns null for a missing child name, so the bonus panel needs
                // an Image child holding icon_case_bonus and name_item_bonus.
                ReceivedPanelBonus.transform.Find("Image").gameObject.transform.Find("icon_case_bonus").gameObject.GetComponent<Image>().sprite = ItemDatabase.Item[items_id_set[target_set - 1] - 1].item_icon;
                ReceivedPanelBonus.transform.Find("Image").gameObject.transform.Find("name_item_bonus").gameObject.GetComponent<Text>().text = ItemDatabase.Item[items_id_set[target_set - 1] - 1].name;
            }
        }
        
        // Same 1-based pick among the rolled tier's items; the case must list at least one item of
        // every tier its table can roll.
        int target = Random.Range(1, target_value + 1);
        Inventory.AddItem(items_id[target - 1]); //Выдача предмета
        // The crate is removed after the prize is added, using the delcase_id set by
        // give_id_case_and_give_item.
        Inventory.RemoveItem(delcase_id);
        ReceivedPanel.SetActive(true);
        ReceivedPanel.transform.Find("Image").gameObject.transform.Find("icon_case").gameObject.GetComponent<Image>().sprite = ItemDatabase.Item[items_id[target - 1] - 1].item_icon;
        // Tints the tier frame before the name is written.
        quality_item_sprite(ItemDatabase.Item[items_id[target - 1] - 1].quality);
        ReceivedPanel.transform.Find("Image").gameObject.transform.Find("name_item").gameObject.GetComponent<Text>().text = ItemDatabase.Item[items_id[target - 1] - 1].name;
        // Only the Gamescom crate uses up its key.
        if (id_case == 3)
        {
            Inventory.RemoveItem(delkey_id);
        }
    }

    public void give_items(int id_case)
    {
        // Removes the set's inventory entry first, then adds every item it lists.
        Inventory.RemoveItem(delcase_id);
        for (int index = 0; index < CaseSystem.CaseItems[id_case - 1].Case_IdItem.Length; index++)
        {
            Inventory.AddItem(CaseSystem.CaseItems[id_case - 1].Case_IdItem[index]);
        }
    }

    /// <summary>
    /// Colours ReceivedPanel's quality_item image by tier; any other string, such as Set, matches
    /// no case and leaves the colour as it was.
    /// </summary>
    public void quality_item_sprite(string quality)
    {
    switch (quality)
            {
                case "Common":
                    ReceivedPanel.transform.Find("Image").gameObject.transform.Find("quality_item").gameObject.GetComponent<Image>().color = new Color32(69, 69, 69, 255);
                    break;
                case "Uncommon":
                    ReceivedPanel.transform.Find("Image").gameObject.transform.Find("quality_item").gameObject.GetComponent<Image>().color = new Color32(12, 98, 96, 255);
                    break;
                case "Rare":
                    ReceivedPanel.transform.Find("Image").gameObject.transform.Find("quality_item").gameObject.GetComponent<Image>().color = new Color32(65, 105, 149, 255);
                    break;
                case "Mythical":
                    ReceivedPanel.transform.Find("Image").gameObject.transform.Find("quality_item").gameObject.GetComponent<Image>().color = new Color32(90, 79, 184, 255);
                    break;
                case "Legendary":
                    ReceivedPanel.transform.Find("Image").gameObject.transform.Find("quality_item").gameObject.GetComponent<Image>().color = new Color32(154, 83, 151, 255);
                    break;
                case "Ancient":
                    ReceivedPanel.transform.Find("Image").gameObject.transform.Find("quality_item").gameObject.GetComponent<Image>().color = new Color32(179, 46, 32, 255);
                    break;
            }
    
    }
}
