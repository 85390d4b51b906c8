/*
 * Turns clicks on shop sprites into purchase requests. The host object's name picks the index
 * passed to PurchaseManager: three names go to BuyConsumable and one to BuyNonConsumable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Purchase_item : MonoBehaviour
{
    public PurchaseManager PurchaseManager;

    private void OnMouseUpAsButton()
    {
        switch (gameObject.name)
        {
            case "Starter_pack":
                PurchaseManager.BuyConsumable(0);
                break;

            case "Veteran_pack":
                PurchaseManager.BuyConsumable(1);
                break;

            case "Pro_pack":
                PurchaseManager.BuyConsumable(2);
                break;

            case "No_ads":
                PurchaseManager.BuyNonConsumable(0);
                break;
        }
    }

}
