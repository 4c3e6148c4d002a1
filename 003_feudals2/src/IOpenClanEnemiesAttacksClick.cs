/*
 * Click handler that shows the control registered as "ClanAttacksOnClan". It passes this click,
 * the parent click, the page fixed at construction and the display type, and does nothing else
 * first.
 */
namespace feudals2
{
	internal class IOpenClanEnemiesAttacksClick : IClick
    {
        private int page;
        private IClick parentClick;
        private int showType;

        public IOpenClanEnemiesAttacksClick(IClick parentClick, int page, int showType)
        {
            this.parentClick = parentClick;
            this.page = page;
            this.showType = showType;
        }

        public void onClick()
        {
            ClanEnemiesAttacks control = (ClanEnemiesAttacks)ControlCollection.getInstance().getNamedControl("ClanAttacksOnClan");
            control.show(this, parentClick, page, showType);
        }
    }
}
