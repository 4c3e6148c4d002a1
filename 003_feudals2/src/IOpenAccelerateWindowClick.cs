/*
 * Hides all controls and requests the current user's premium items. It then opens the "Accelerate"
 * window for the given type and location, passing this click and the parent click.
 */
namespace feudals2 {
	class IOpenAccelerateWindowClick : IClick {
		private int type;
		private int locationId;

		private IClick parentClick;
		
		public IOpenAccelerateWindowClick(IClick parentClick, int type, int locationId) {
			this.parentClick = parentClick;
			this.type = type;
			this.locationId = locationId;
		}
		
		public void onClick() {
			ControlHelper.hideAllControls();
			
			PostHelper.getUserPremiumItems(GameState.currentUser.id);
			
			AccelerateControl ac = (AccelerateControl)ControlCollection.getInstance().getNamedControl("Accelerate");
			ac.show(this, parentClick, type, locationId);
		}
	}
}
