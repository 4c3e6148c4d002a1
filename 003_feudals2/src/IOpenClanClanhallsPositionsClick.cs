/*
 * Click handler that opens the control registered as "ClanClanHallPositions". It hands over this
 * click, the parent click and the display type, with no data requested beforehand.
 */
namespace feudals2
{
	internal class IOpenClanClanhallsPositionsClick : IClick
    {
        private IClick parentClick;
        private int showType;

        public IOpenClanClanhallsPositionsClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            ClanClanhallsPositions control = (ClanClanhallsPositions)ControlCollection.getInstance().getNamedControl("ClanClanHallPositions");
            control.show(this, parentClick, showType);
        }
    }
}
