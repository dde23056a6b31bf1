// Stand-in for the Android billing plugin (Google Play in-app purchases): a billing service can't be had
// here. The store connects and lists its products, but nothing is ever paid: every purchase answers
// unpaid, and no product is owned.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidNativeSettings : ScriptableObject
{
    static AndroidNativeSettings instance;
    public static AndroidNativeSettings Instance { get { return instance ?? (instance = new AndroidNativeSettings()); } }
    public string base64EncodedPublicKey = "";
}

public class GooglePurchaseTemplate
{
    public string OrderId = "";
    public string PackageName = "";
    public string SKU = "";
    public string Signature = "";
    public string Token = "";
    public long Time;
    public GooglePurchaseState State = GooglePurchaseState.CANCELED;
}

public enum GooglePurchaseState { PURCHASED = 0, CANCELED = 1, REFUNDED = 2 }

public class BillingResult
{
    public const int BILLING_RESPONSE_RESULT_OK = 0;
    public const int BILLING_RESPONSE_RESULT_USER_CANCELED = 1;
    public const int BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED = 8;

    public BillingResult(int response, string message, GooglePurchaseTemplate purchase)
    {
        Response = response;
        Message = message;
        Purchase = purchase;
    }
    public int Response { get; private set; }
    public string Message { get; private set; }
    public GooglePurchaseTemplate Purchase { get; private set; }
    public bool IsSuccess { get { return Response == BILLING_RESPONSE_RESULT_OK; } }
}

public class AndroidInventory
{
    /// <summary>Nothing is ever paid, so nothing is owned.</summary>
    public bool IsProductPurchased(string SKU) { return false; }
}

public class AndroidInAppPurchaseManager
{
    public static event Action<BillingResult> ActionProductPurchased = delegate { };
    public static event Action<BillingResult> ActionProductConsumed = delegate { };
    public static event Action<BillingResult> ActionBillingSetupFinished = delegate { };
    public static event Action<BillingResult> ActionRetrieveProducsFinished = delegate { };

    static readonly AndroidInAppPurchaseManager client = new AndroidInAppPurchaseManager();
    public static AndroidInAppPurchaseManager Client { get { return client; } }

    readonly List<string> products = new List<string>();
    readonly AndroidInventory inventory = new AndroidInventory();
    public AndroidInventory Inventory { get { return inventory; } }

    public void AddProduct(string SKU) { if (!products.Contains(SKU)) products.Add(SKU); }

    /// <summary>
    /// Answers OK at once, inside this call, and contacts no billing service; the Google Play
    /// billing library reports setup later through its listener.
    /// </summary>
    public void Connect() { ActionBillingSetupFinished(new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_OK, "Setup successful.", new GooglePurchaseTemplate())); }

    public void RetrieveProducDetails() { ActionRetrieveProducsFinished(new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_OK, "Products retrieved.", new GooglePurchaseTemplate())); }

    /// <summary>Answers unpaid: the purchase does not go through.</summary>
    public void Purchase(string SKU)
    {
        ActionProductPurchased(new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_USER_CANCELED, "unpaid", new GooglePurchaseTemplate { SKU = SKU }));
    }

    public void Consume(string SKU)
    {
        // Always answers item-not-owned, since here nothing is ever owned; Google Play would
        // consume an owned item and answer OK.
        ActionProductConsumed(new BillingResult(BillingResult.BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED, "Item not owned.", new GooglePurchaseTemplate { SKU = SKU }));
    }
}
