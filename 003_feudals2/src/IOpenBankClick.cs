/*
 * Shows the "Bank" window, passing this click and the parent click it was built with.
 */
namespace feudals2 {
	public class IOpenBankClick : IClick {
		private IClick parentClick;

		public IOpenBankClick(IClick parentClick) {
			this.parentClick = parentClick;
		}

		public void onClick() {
			BankControl cntrl = (BankControl)ControlCollection.getInstance().getNamedControl("Bank");
			cntrl.show(this, parentClick);
		}
	}
}
