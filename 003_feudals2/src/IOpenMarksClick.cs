/*
 * Click handler that shows the "Marks" control with this click, the parent click and the display
 * type stored at construction, without hiding other controls.
 */
namespace feudals2
{
	public class IOpenMarksClick : IClick
    {
        private IClick parentClick;
        int showType;

        public IOpenMarksClick(IClick parentClick, int showType)
        {
            this.parentClick = parentClick;
            this.showType = showType;
        }

        public void onClick()
        {
            MarksControl control = (MarksControl)ControlCollection.getInstance().getNamedControl("Marks");
            control.show(this, parentClick, showType);
        }
    }
}
