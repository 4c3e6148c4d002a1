/*
 * Click handler that opens help text for a type and a building type. It chooses between the full
 * "FAQ" control and the "FAQmini" control by type.
 */
namespace feudals2
{
	internal class IOpenFAQClick : IClick
    {
        private int buildingType;
        private int type;

        public IOpenFAQClick(int type, int buildingType)
        {
            this.buildingType = buildingType;
            this.type = type;
        }

        public void onClick()
        {
            // Types 1, 2, 3 and 6 use the full control. Every other value, such as 4 or 0, goes to
            // the mini control with the same arguments.
            if (type == 1 || type == 3 || type == 2 || type == 6)
            {
                FAQControl control = (FAQControl)ControlCollection.getInstance().getNamedControl("FAQ");
                control.show(type, buildingType);
            }
            else {
                FAQMiniControl control = (FAQMiniControl)ControlCollection.getInstance().getNamedControl("FAQmini");
                control.show(type, buildingType);
            }
        }
    }
}
