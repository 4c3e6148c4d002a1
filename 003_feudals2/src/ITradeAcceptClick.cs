/*
 * Accepts the trade lot with the stored id on behalf of the current city.
 */
namespace feudals2
{

    class ITradeAcceptClick : IClick
    {
        private int lotId;

        public ITradeAcceptClick(int lotId)
        {
            this.lotId = lotId;
        }

        public void onClick() 
        {
            Action_WRAPPER_TRADE_ACCEPT.create(GameState.currentCity.id, lotId);
        }
    }

}
