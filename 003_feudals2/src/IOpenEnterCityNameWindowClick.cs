/*
 * Click handler that hides all controls, calls PostHelper.getUserPremiumItems for the current
 * user, then shows the "EnterCityNameWindow" control with no arguments.
 */
namespace feudals2
{
	internal class IOpenEnterCityNameWindowClick : IClick
    {
        public IOpenEnterCityNameWindowClick()
        {
            
        }

        public void onClick() 
        {
            ControlHelper.hideAllControls();
            PostHelper.getUserPremiumItems(GameState.currentUser.id);
            EnterCityNameWindowControl control = (EnterCityNameWindowControl)ControlCollection.getInstance().getNamedControl("EnterCityNameWindow");
            control.show();
        }
    }
}
