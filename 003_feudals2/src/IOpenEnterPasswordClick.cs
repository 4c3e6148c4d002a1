/*
 * Click handler that hides all controls first and then shows the "EnterPassword" control with no
 * arguments.
 */
namespace feudals2
{
	internal class IOpenEnterPasswordClick : IClick
    {
        public IOpenEnterPasswordClick() {
        }

        public void onClick()
        {
            ControlHelper.hideAllControls(); 
            EnterPasswordControl control = (EnterPasswordControl)ControlCollection.getInstance().getNamedControl("EnterPassword");
            control.show();
        }
    }
}
