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
            // the accelerate window's restore page (type 7) takes the destroyed building's object id
            new IOpenAccelerateWindowClick(null, 7, buildingId).onClick();
        }
    }
}
