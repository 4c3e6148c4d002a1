/*
 * Click handler that hides all controls and then shows the "ClanCreate" control, which takes no
 * arguments.
 */
namespace feudals2
{
	public class IOpenClanCreateClick : IClick
    {
        public IOpenClanCreateClick() {
        }

        public void onClick()
        {
            ControlHelper.hideAllControls();
            ClanCreateControl control = (ClanCreateControl)ControlCollection.getInstance().getNamedControl("ClanCreate");
            control.show();
        }
    }
}
