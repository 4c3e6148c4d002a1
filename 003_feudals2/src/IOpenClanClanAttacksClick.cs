/*
 * Click handler that shows the "ClanAttacks" control, passing it this click, the parent click, a
 * page number fixed at construction and the display type.
 */
namespace feudals2
{
	internal class IOpenClanClanAttacksClick : IClick
    {
        private int page;
        private IClick parentClick;
        private int showType;

        public IOpenClanClanAttacksClick(IClick parentClick, int page, int showType)
        {
            this.page = page;
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            ClanClanAttacks control = (ClanClanAttacks)ControlCollection.getInstance().getNamedControl("ClanAttacks");
            control.show(this, parentClick, page, showType);
        }
    }
}
