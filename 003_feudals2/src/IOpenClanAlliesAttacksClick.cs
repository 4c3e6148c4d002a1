/*
 * Click handler that shows the control registered as "ClanAlliesAttacks". It passes that control
 * this click, the click it was opened from, and a page number and display type fixed at
 * construction.
 */
namespace feudals2
{
	internal class IOpenClanAlliesAttacksClick : IClick
    {
        private int page;
        private int showType;
        IClick parentClick;

        public IOpenClanAlliesAttacksClick(IClick parentClick, int page, int showType) {
            this.parentClick = parentClick;
            this.page = page;
            this.showType = showType;
        }

        public void onClick()
        {
            ClanAlliesAttacks control = (ClanAlliesAttacks)ControlCollection.getInstance().getNamedControl("ClanAlliesAttacks");
            control.show(this, parentClick, page, showType);
        }
    }
}
