/*
 * Click handler that hides all controls and then shows the control registered as
 * "EnterCoordinatesWindow", which takes no arguments.
 */
namespace feudals2
{
	internal class IOpenEnterCoordinateClick : IClick
    {

        public IOpenEnterCoordinateClick()
        {
            
        }

        public void onClick()
        {
            ControlHelper.hideAllControls();
            EnterCoordinateControl control = (EnterCoordinateControl)ControlCollection.getInstance().getNamedControl("EnterCoordinatesWindow");
            control.show();
        }
    }
}
