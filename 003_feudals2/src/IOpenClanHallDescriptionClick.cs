/*
 * Click handler that shows the "ClanHallDescription" control, handing it this click, the parent
 * click and the display type. It keeps no other state and makes no PostHelper calls.
 */
namespace feudals2
{
	internal class IOpenClanHallDescriptionClick : IClick
    {
        private IClick parentClick;
        private int showType;

        public IOpenClanHallDescriptionClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick() 
        {
            ClanHallDescriptionControl control = (ClanHallDescriptionControl)ControlCollection.getInstance().getNamedControl("ClanHallDescription");
            control.show(this, parentClick, showType);
        }
    }
}
