/*
 * Totals the inventory's worth once at Start and stores it in PlayerPrefs under InventoryPrice.
 */
using UnityEngine;

public class InventoryPrice : MonoBehaviour
{
    public InventorySystemScript Inventory;
    public float InventoryPriceDollars = 0f;


    void Start()
    {
        for(int a = 0; a < Inventory.ItemPlayer.Length; a++)
        {
            // Adds PriceDollars once per unit: Amount 3 at 1.5 gives 4.5.
            for(int b = 0;b < Inventory.ItemPlayer[a].Amount;b++)
            {
                InventoryPriceDollars = InventoryPriceDollars + Inventory.ItemPlayer[a].PriceDollars;
            }
        }
        PlayerPrefs.SetFloat("InventoryPrice", InventoryPriceDollars);
    }

}
