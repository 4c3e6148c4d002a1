/*
 * Click handler for the list of all clans, shown in the "ListOfClan" control. Every click calls
 * PostHelper.getAllClanhalls. A fresh open also calls getTotalClan before show, while a reopen
 * with a selected clan and page calls update after show.
 */
namespace feudals2
{
	internal class IOpenListOfClansClick : IClick
    {
        /// <summary>
        /// -1 and page 1 are the defaults for a fresh open from the two-argument constructor.
        /// </summary>
        private int selectedClan = -1;
        private bool needUpdate = true;
        private int page = 1;
        private int showType;
        IClick parentClick;

        public IOpenListOfClansClick(IClick parentClick, int showType) {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public IOpenListOfClansClick(IClick parentClick, int selectedClan, int page, int showType)
        {
            this.selectedClan = selectedClan;
            this.page = page;
            this.needUpdate = false;

            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            // Runs on both paths, unlike getTotalClan.
            PostHelper.getAllClanhalls();

            ListOfClanControl control = (ListOfClanControl)ControlCollection.getInstance().getNamedControl("ListOfClan");
            if (needUpdate)
            {
                PostHelper.getTotalClan();
                control.show(this, parentClick, selectedClan, page, showType);
            }
            else
            {
                control.show(this, parentClick, selectedClan, page, showType);
                control.update();
            }
        }
    }
}
