// Stand-in of Unibill (in-app purchases, Unibiller): no store is reached and no purchase is ever completed (it answers unpaid).
// The inventory is the project's Unibill configuration, the Resources text "unibillInventory" (a SKU name a line); initiatePurchase only logs.
// Only a test's own call of TestOnlyCompletePurchase raises onPurchaseCompleteEvent.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Unibiller
{
    private static readonly List<PurchasableItem> items = new List<PurchasableItem>();

    public static event Action<UnibillState> onBillerReady;
    public static event Action<PurchaseEvent> onPurchaseCompleteEvent;

    public static PurchasableItem[] AllPurchasableItems
    {
        get { return items.ToArray(); }
    }

    /// <summary>Reads the inventory (the store is not asked for prices) and reports the biller ready.</summary>
    public static void Initialise()
    {
        TextAsset inventory = Resources.Load("unibillInventory") as TextAsset;
        foreach (string id in inventory.text.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
            if (!items.Exists(x => x.Id == id))
                items.Add(new PurchasableItem(id, 0, null));
        Debug.Log("Unibiller.Initialise: " + items.Count + " purchasable items");
        // Raised before Initialise returns, so handlers added afterwards never hear; Unibill
        // reports once the store answers.
        if (onBillerReady != null)
            onBillerReady(UnibillState.SUCCESS);
    }

    /// <summary>Logs the request; the purchase does not complete, no event is raised.</summary>
    public static void initiatePurchase(PurchasableItem item)
    {
        Debug.Log("Unibiller.initiatePurchase: " + (item == null ? "null" : item.Id) + " (stand-in: not paid, no purchase made)");
    }

    /// <summary>For tests only: raises onPurchaseCompleteEvent as the store would after a payment.</summary>
    public static void TestOnlyCompletePurchase(PurchasableItem item, string receipt)
    {
        if (onPurchaseCompleteEvent != null)
            onPurchaseCompleteEvent(new PurchaseEvent(item, receipt));
    }
}
