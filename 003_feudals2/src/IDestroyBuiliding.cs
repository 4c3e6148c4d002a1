/*
 * Handles a destroy click for the building held in GameState.flagObjectMoving. If its id is in the
 * current city's unit production queue, a one-button notice is shown and nothing else happens;
 * otherwise it destroys for gold or starts a destroy action.
 */
namespace feudals2 {
	public class IDestroyBuiliding : IClick {
		
		private bool forGold;

		public IDestroyBuiliding(bool forGold) {
			this.forGold = forGold;
		}

		public void onClick() {
			if (GameState.flagObjectMoving != null && GameState.currentCity.unitProductionQueue.ContainsKey(GameState.flagObjectMoving.id)) {
				ControlHelper.hideAllControls();
				AssistantSmallControl control = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
				control.showOneButton(TextConstants.CANT_DESTROY_BUILDING(), TextConstants.CLOSE(), new ICloseClick(control, false));
				return;
			}
			
			// With nothing in flagObjectMoving, nothing is destroyed, but the normal UI state
			// below is still restored.
			if(GameState.flagObjectMoving != null) {
				if (forGold) {
					CommonHelper.destroyBuilding(false);
				} else {
					Action_WRAPPER_BUILDING_DESTROY_START.create(GameState.currentCity.id, (int)GameState.flagObjectMoving.id);
				}
			}

			ControlHelper.showNormalState();
		}
	}
}
