/*
 * Click handler that calls PostHelper.getTotalClanHall for the city id given at construction, then
 * shows the "ClanHall" control. The city id goes only to that call, not to the control.
 */
namespace feudals2
{
	internal class IOpenClanHallClick : IClick
    {
        private int cityId;
        private IClick parentClick;
        private int showType;

        public IOpenClanHallClick(IClick parentClick, int cityId, int showType)
        {
            this.cityId = cityId;
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick() 
        {
            PostHelper.getTotalClanHall(cityId);
            ClanHallControl control = (ClanHallControl)ControlCollection.getInstance().getNamedControl("ClanHall");
            control.show(this, parentClick, showType);
        }
    }
}
