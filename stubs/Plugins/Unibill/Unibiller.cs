// Stand-in of Unibill (in-app purchases, Unibiller): no store is reached and no purchase is ever completed (it answers unpaid).
// The inventory is the items given to Initialise (the game's own call gives none); initiatePurchase only logs.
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

    /// <summary>Adds the given items (if any) to the inventory and reports the biller ready.</summary>
    public static void Initialise(params PurchasableItem[] inventory)
    {
        foreach (PurchasableItem item in inventory)
            if (!items.Exists(x => x.Id == item.Id))
                items.Add(item);
        Debug.Log("Unibiller.Initialise: " + items.Count + " purchasable items");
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
