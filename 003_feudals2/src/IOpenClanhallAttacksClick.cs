/*
 * Click handler that shows the "ClanAttacksOnClanhall" control. It passes this click, the parent
 * click, and the page and display type fixed at construction, with no PostHelper call first.
 */
namespace feudals2
{
	internal class IOpenClanhallAttacksClick : IClick
    {
        private int page;
        private IClick parentClick;
        private int showType;

        public IOpenClanhallAttacksClick(IClick parentClick, int page, int showType)
        {
            this.parentClick = parentClick;
            this.page = page;
            this.showType = showType;
        }

        public void onClick()
        {
            ClanClanhallAttacks control = (ClanClanhallAttacks)ControlCollection.getInstance().getNamedControl("ClanAttacksOnClanhall");
            control.show(this, parentClick, page, showType);
        }
    }
}
