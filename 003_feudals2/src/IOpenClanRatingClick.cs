/*
 * Click handler that shows the "ClanRating" control with itself and its parent click. Unlike the
 * other handlers here, it carries no display type.
 */
namespace feudals2
{
    class IOpenClanRatingClick : IClick
    {
        IClick parentClick;

        public IOpenClanRatingClick(IClick parentClick)
        {
            this.parentClick = parentClick;
        }
        public void onClick()
        {
            ClanRatingControl control = (ClanRatingControl)ControlCollection.getInstance().getNamedControl("ClanRating");
            control.show(this, parentClick);
        }
    }
}
