/*
 * Builds the row of item tiles that previews a case's contents. CaseItems is indexed by case id
 * minus one, and each entry lists item ids that are 1-based into ItemDatabase.Item. Create_case
 * routes case 3 to the bonus layout and the other ids from 1 to 14 to the default one. Each layout
 * destroys the tiles left from the previous call, instantiates ItemPrefab per listed id, sets its
 * Image_item sprite and then lets set_quality tint its Quality_item child.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CaseItem
{
    /// <summary>
    /// Item ids for one case, each 1-based, so id 5 reads ItemDatabase.Item[4].
    /// </summary>
    public int[] Case_IdItem;

}
public class CaseSystemItemCreate : MonoBehaviour
{
    public ItemDatabase ItemDatabase;
    public Transform ParentItem;
    public Transform ParentItemBonus;
    public Transform ParentCaseBonus;
    /// <summary>
    /// Holds the tiles spawned by the last build so the next build can destroy them; it must have
    /// at least as many slots as the longest Case_IdItem list.
    /// </summary>
    public GameObject[] prefab_CaseItem;
    public List<CaseItem> CaseItems = new List<CaseItem>();
    public GameObject ItemPrefab;
    // Start is called before the first frame update
    public void Start()
    {
        
    }

    public void Create_case(int id_case)
    {
        // Ids outside 1 to 14 match no case and leave the current tiles untouched.
        switch (id_case)
        {
            case 1:
                Create_case_default(1);
                break;
            case 2:
                Create_case_default(2);
                break;
            case 3:
                Create_case_bonus(3);
                break;
            case 4:
                Create_case_default(4);
                break;
            case 5:
                Create_case_default(5);
                break;
            case 6:
                Create_case_default(6);
                break;
            case 7:
                Create_case_default(7);
                break;
            case 8:
                Create_case_default(8);
                break;
            case 9:
                Create_case_default(9);
                break;
            case 10:
                Create_case_default(10);
                break;
            case 11:
                Create_case_default(11);
                break;
            case 12:
                Create_case_default(12);
                break;
            case 13:
                Create_case_default(13);
                break;
            case 14:
                Create_case_default(14);
                break;
        }
    }

    public void Create_case_default(int id_case)
    {
        for (int k = 0; k < prefab_CaseItem.Length;k++)
        {
            Destroy(prefab_CaseItem[k]);
        }
        // Example: id_case 2 reads CaseItems[1]; with Case_IdItem {5, 12} it spawns two tiles
        // showing the icons of Item[4] and Item[11].
        for (int a=0;a< CaseItems[id_case-1].Case_IdItem.Length;a++)
        {
            prefab_CaseItem[a] = Instantiate(ItemPrefab, new Vector3(1.0f, 1.0f, 1.0f), Quaternion.identity, ParentItem);
            prefab_CaseItem[a].transform.Find("Image_item").gameObject.GetComponent<Image>().sprite = ItemDatabase.Item[CaseItems[id_case - 1].Case_IdItem[a] - 1].item_icon;
            set_quality(a, id_case);
        }
    }

    public void Create_case_bonus(int id_case)
    {
        for (int k = 0; k < prefab_CaseItem.Length; k++)
        {
            Destroy(prefab_CaseItem[k]);
        }
        for (int a = 0; a < CaseItems[id_case - 1].Case_IdItem.Length; a++)
        {
            // Items whose sorting_name is neither Case nor Key go under ParentItemBonus; cases and
            // keys are grouped under ParentCaseBonus.
            if (ItemDatabase.Item[CaseItems[id_case - 1].Case_IdItem[a] - 1].sorting_name != "Case" && ItemDatabase.Item[CaseItems[id_case - 1].Case_IdItem[a] - 1].sorting_name != "Key")
            {
                prefab_CaseItem[a] = Instantiate(ItemPrefab, new Vector3(1.0f, 1.0f, 1.0f), Quaternion.identity, ParentItemBonus);
            }
            else
            {
                prefab_CaseItem[a] = Instantiate(ItemPrefab, new Vector3(1.0f, 1.0f, 1.0f), Quaternion.identity, ParentCaseBonus);
            }
            
            prefab_CaseItem[a].transform.Find("Image_item").gameObject.GetComponent<Image>().sprite = ItemDatabase.Item[CaseItems[id_case - 1].Case_IdItem[a] - 1].item_icon;
            set_quality(a, id_case);
        }
    }
    /// <summary>
    /// number_prefab is both the tile index in prefab_CaseItem and the position in the case's id
    /// list, so it must come from the same loop that spawned the tile.
    /// </summary>
    public void set_quality(int number_prefab,int id_case)
    { 
        // A quality string outside these six leaves the prefab's own colour on Quality_item.
        switch(ItemDatabase.Item[CaseItems[id_case - 1].Case_IdItem[number_prefab] - 1].quality)
            { 
            case "Common":
                prefab_CaseItem[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(69, 69, 69, 255);
                break;
            case "Uncommon":
                prefab_CaseItem[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(12, 98, 96, 255);
                break;
            case "Rare":
                prefab_CaseItem[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(65, 105, 149, 255);
                break;
            case "Mythical":
                prefab_CaseItem[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(90, 79, 184, 255);
                break;
            case "Legendary":
                prefab_CaseItem[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(154, 83, 151, 255);
                break;
            case "Ancient":
                prefab_CaseItem[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(179, 46, 32, 255);
                break;
        }
        // Runs after the quality switch, so cases and keys always end with a fully transparent
        // quality strip whatever their quality.
        switch (ItemDatabase.Item[CaseItems[id_case - 1].Case_IdItem[number_prefab] - 1].sorting_name)
        {
            case "Case":
                prefab_CaseItem[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(255, 255, 255,0);
                break;
            case "Key":
                prefab_CaseItem[number_prefab].transform.Find("Quality_item").gameObject.GetComponent<Image>().color = new Color32(255, 255, 255,0);
                break;
        }

    }
}
