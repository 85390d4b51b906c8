/*
 * Registers every id in C_PRODUCTS as consumable and every id in NC_PRODUCTS as non-consumable,
 * then starts the store in Start. The store's controller is kept in a static field once
 * OnInitialized delivers it. Buying and CheckBuyState both give up while that field is null, so
 * nothing can be bought or checked before initialisation. The success events are static, so
 * subscribers need no reference to this component.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sets the store up with the shop's products, starts a purchase by the index the shop buttons
/// pass, and hands each completed purchase to OnPurchaseConsumable or OnPurchaseNonConsumable.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener
{
    private static IStoreController StoreController;

    public string[] C_PRODUCTS = new string[] { "starter_pack", "veteran_pack", "pro_pack" };
    public string[] NC_PRODUCTS = new string[] { "no_ads" };

    public delegate void OnSuccessPurchase(PurchaseEventArgs args);
    public static event OnSuccessPurchase OnPurchaseConsumable;
    public static event OnSuccessPurchase OnPurchaseNonConsumable;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (string id in C_PRODUCTS)
        {
            builder.AddProduct(id, ProductType.Consumable);
        }
        foreach (string id in NC_PRODUCTS)
        {
            builder.AddProduct(id, ProductType.NonConsumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    public void BuyConsumable(int index)
    {
        // The index must lie within C_PRODUCTS. An index outside it throws before the store is
        // asked.
        BuyProductID(C_PRODUCTS[index]);
    }

    public void BuyNonConsumable(int index)
    {
        BuyProductID(NC_PRODUCTS[index]);
    }

    void BuyProductID(string productId)
    {
        if (StoreController == null)
        {
            Debug.Log("Purchase failed: the store is not ready");
            return;
        }
        StoreController.InitiatePurchase(StoreController.products.WithID(productId));
    }

    /// <summary>
    /// A bought non-consumable keeps its receipt; false before the store is ready.
    /// </summary>
    public static bool CheckBuyState(string id)
    {
        if (StoreController == null)
        {
            return false;
        }
        Product product = StoreController.products.WithID(id);
        return product != null && product.hasReceipt;
    }

    public void OnInitialized(IStoreController controller)
    {
        StoreController = controller;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The choice rests only on membership in C_PRODUCTS. Any other id, including one listed
        // nowhere, goes to OnPurchaseNonConsumable. A purchase is reported Complete even when no
        // one subscribes.
        if (Array.IndexOf(C_PRODUCTS, args.purchasedProduct.definition.id) >= 0)
        {
            OnPurchaseConsumable?.Invoke(args);
        }
        else
        {
            OnPurchaseNonConsumable?.Invoke(args);
        }
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase failed: " + product.definition.id + ", " + reason);
    }
}
