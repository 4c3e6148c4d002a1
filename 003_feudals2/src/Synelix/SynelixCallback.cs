namespace Synelix
{
    // the common type of Synelix callbacks (API.UpdateMarketPriceViaJava, API.UpdateMarketPriceOK)
    public interface SynelixCallback
    {
    }
}
