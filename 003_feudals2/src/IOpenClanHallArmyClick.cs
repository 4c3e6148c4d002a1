/*
 * Click handler that opens the "ClanHallArmy" control with itself, its parent click and a display
 * type. It neither hides other controls nor calls PostHelper first.
 */
namespace feudals2
{
	internal class IOpenClanHallArmyClick : IClick
    {
        IClick parentClick;
        private int showType;

        public IOpenClanHallArmyClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            ClanHallArmyControl control = (ClanHallArmyControl)ControlCollection.getInstance().getNamedControl("ClanHallArmy");
            control.show(this, parentClick, showType);
        }

    }
}
