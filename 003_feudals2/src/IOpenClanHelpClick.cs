/*
 * Click handler for the clan help screen. The category chosen at construction decides which
 * PostHelper call runs and whether the "ClanHelp" or the "ClanHelpRes" control is shown.
 */
namespace feudals2
{
	internal class IOpenClanHelpClick : IClick
    {
        private int category;
        private IClick parentClick;
        private int showType;
        public IOpenClanHelpClick(IClick parentClick, int category, int showType)
        {
            this.category = category;
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            // This control is looked up for every category, but category 3 shows a different
            // control instead.
            ClanHelpControl control = (ClanHelpControl)ControlCollection.getInstance().getNamedControl("ClanHelp");
            if (category == 1)
            {
                PostHelper.getClanHelpQueue(GameState.currentUser.clanId);
                control.show(this, parentClick, category, showType);
            }
            // The three ifs are independent, but category holds one value, so at most one branch
            // runs. Any value other than 1, 2 or 3 shows nothing.
            if (category == 2)
            {
                PostHelper.getClanArmyWhoNeedHelp(GameState.currentUser.clanId);
                control.show(this, parentClick, category, showType);
            }
            if (category == 3)
            {
                ClanHelpResControl control2 = (ClanHelpResControl)ControlCollection.getInstance().getNamedControl("ClanHelpRes");
                control2.show(this, parentClick, showType);
            }
        }
    }
}
