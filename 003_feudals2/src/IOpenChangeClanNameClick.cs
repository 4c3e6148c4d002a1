/*
 * Requests premium items, hides all controls, then shows the "ChangeClanName" window, in that
 * order.
 */
namespace feudals2 {
	public class IOpenChangeClanNameClick : IClick {
		public IOpenChangeClanNameClick() {}
		
		public void onClick() {
			PostHelper.getUserPremiumItems(GameState.currentUser.id);
			ControlHelper.hideAllControls();
            ChangeClanNameControl cntrl = (ChangeClanNameControl)ControlCollection.getInstance().getNamedControl("ChangeClanName");
			cntrl.show();
		}
	}
}
