/*
 * Rebuilds the inventory UI from saved counts once, when this object starts.
 */
using UnityEngine;

public class LoadInventory : MonoBehaviour
{
    public GameObject ItemScript;
    public void Start()
    {
        ItemScript.GetComponent<InventorySystemScript>().load_inventory();
    }
}
