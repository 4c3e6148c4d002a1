/*
 * Retries the server connection from the bad-connection window: it clears both spinners and the
 * pending ActionCollection, shows a connecting message, reruns authentication and then sets the
 * window state to 2.
 */
namespace feudals2
{

    public class IUpdateConnectionClick : IClick
    {
        public IUpdateConnectionClick()
        {
        }
        public void onClick()
        {
            CommonHelper.hideWaitSpinner();
            CommonHelper.hideWaitSpinnerWindow();
            ActionCollection.clear();
            BadConnectionControl b = (BadConnectionControl)ControlCollection.getInstance().getNamedControl("BadConnectionWindow");
            b.windowLabel.text = TextConstants.CONNECTING_WITH_SERVER();
            new IAuthClick().onClick();
            b.state = 2;
        }
    }
}
