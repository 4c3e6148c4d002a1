/*
 * Click handler that shows the "ErrorReport" control with no arguments, without hiding any other
 * control first.
 */
namespace feudals2
{
	internal class IOpenErrorReportClick : IClick
    {

        public IOpenErrorReportClick()
        {
            
        }

        public void onClick()
        {
            ErrorReportControl control = (ErrorReportControl)ControlCollection.getInstance().getNamedControl("ErrorReport");
            control.show();
        }
    }
}
