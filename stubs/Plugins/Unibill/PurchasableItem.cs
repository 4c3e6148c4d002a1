// Stand-in of Unibill (in-app purchases, PurchasableItem): an item of the store's inventory.
public class PurchasableItem
{
    public string Id { get; private set; }
    public decimal priceInLocalCurrency { get; private set; }
    public string isoCurrencySymbol { get; private set; }

    public PurchasableItem(string id, decimal priceInLocalCurrency, string isoCurrencySymbol)
    {
        this.Id = id;
        this.priceInLocalCurrency = priceInLocalCurrency;
        this.isoCurrencySymbol = isoCurrencySymbol;
    }

    public override string ToString()
    {
        return Id;
    }
}
