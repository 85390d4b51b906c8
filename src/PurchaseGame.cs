/*
 * Applies rewards for completed store purchases by subscribing to PurchaseManager's consumable and
 * non-consumable events and acting on the product id. It subscribes only when the GooglePlayBuy
 * preference is "Yes", which AppodealCreate sets at startup. The flag is then set to "No", so a
 * later Start in the same run adds no second handler that would grant each reward twice.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using AppodealAds.Unity.Api;

public class PurchaseGame : MonoBehaviour
{
    void Start()
    {
        // Подписка на событие о совершении покупки 

        if (PlayerPrefs.GetString("GooglePlayBuy") == "Yes")
        {
            PurchaseManager.OnPurchaseConsumable += PurchaseManager_OnPurchaseConsumable;
            PurchaseManager.OnPurchaseNonConsumable += PurchaseManager_OnPurchaseNonConsumable;

            PlayerPrefs.SetString("GooglePlayBuy", "No");
        }
    }

    void PurchaseManager_OnPurchaseNonConsumable(PurchaseEventArgs args)
    {
        // Вызов ивента Определённой покупки

        if (args.purchasedProduct.definition.id == "no_ads")
        {
            // Stores the ad opt-out that ConcedeMenuScript checks, and hides any banner at once.
            PlayerPrefs.SetString("Ads", "No");
            Appodeal.hide(Appodeal.BANNER);
        }

        Debug.Log("Your purchase: " + args.purchasedProduct.definition.id + " -Non Consumable");
    }

    void PurchaseManager_OnPurchaseConsumable(PurchaseEventArgs args)
    {
        // Вызов ивента Определённой покупки

        if (args.purchasedProduct.definition.id == "starter_pack")
        {
            // Unknown ids add nothing. For example, starter_pack on a total of 500 leaves 15500.
            PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") + 15000);
        }
        if (args.purchasedProduct.definition.id == "veteran_pack")
        {
            PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") + 65000);
        }
        if (args.purchasedProduct.definition.id == "pro_pack")
        {
            PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") + 160000);
        }

        Debug.Log("Your purchase: " + args.purchasedProduct.definition.id + " -Consumable");
    }
}
