// Stand-in of Unibill (in-app purchases, PurchaseEvent): a completed purchase with its receipt.
public class PurchaseEvent
{
    public PurchasableItem PurchasedItem { get; private set; }
    public string Receipt { get; private set; }

    public PurchaseEvent(PurchasableItem purchasedItem, string receipt)
    {
        this.PurchasedItem = purchasedItem;
        this.Receipt = receipt;
    }
}
