/*
 * Takes the respect for one contract order, then immediately requests the user's respect contracts
 * again so the list is refreshed.
 */
namespace feudals2
{
    public class ITakeRespectClick : IClick
    {
        int contractOrderId;

        public ITakeRespectClick(int contractOrderId)
        {
            this.contractOrderId = contractOrderId;
        }

        public void onClick()
        {
            PostHelper.takeRespect(contractOrderId);
            PostHelper.getUserRespectContracts();
        }
    }

}
