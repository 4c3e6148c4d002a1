/*
 * Shows the "ChangeAccaunt" control and rebinds its cancel button to an ICloseClick that carries
 * an IOpenWindowClick for "EnterNameWindow".
 */
namespace feudals2 {
	public class IOpenChangeAccountClick : IClick {
		public IOpenChangeAccountClick() { }
		
		public void onClick() {
            ChangeAccountControl control = (ChangeAccountControl)ControlCollection.getInstance().getNamedControl("ChangeAccaunt");
			control.show();
            ControlCollection.setOnClick(control.buttonCancel, new ICloseClick(control, new IOpenWindowClick(null, "EnterNameWindow"), false));
		}
	}
}
