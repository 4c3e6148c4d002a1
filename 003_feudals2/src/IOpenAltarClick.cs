/*
 * Shows the "Altar" window, handing it this click and the parent click.
 */
namespace feudals2 {
	class IOpenAltarClick : IClick {
		private IClick parentClick;

		public IOpenAltarClick(IClick parentClick) {
			this.parentClick = parentClick;
		}
		public void onClick() {
			AltarControl cntrl = (AltarControl)ControlCollection.getInstance().getNamedControl("Altar");
			cntrl.show(this, parentClick);
		}
	}
}
