namespace feudals2
{
    public class IRestoreBuildingClick : IClick
    {
        private int buildingId;
        private int timerId;

        public IRestoreBuildingClick(int buildingId,int timerId)
        {
            this.buildingId = buildingId;
            this.timerId = timerId;
        }

        public void onClick()
        {
        }
    }
}
