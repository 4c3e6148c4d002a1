/*
 * Starts a capture attack on a city. It requests the field and city info, then refuses when an
 * army heading to or stationed at that city belongs to a home city other than the current one.
 * Otherwise it records itself, the target and the CAPTURE type in GameState, and in mode 0 opens
 * the unit selection.
 */
namespace feudals2 {
	class IFieldCaptureClick : IClick {
		private int mode;
		private int cityId;

		public IFieldCaptureClick(int mode, int cityId) {
			this.mode = mode;
			this.cityId = cityId;

            Log.d("IFieldCaptureClick.constructor", "mode=" + mode + ", cityId=" + cityId);
		}
		
		public void onClick() {
            Log.d("IFieldCaptureClick.onClick", "mode=" + mode + ", cityId=" + cityId);

			PostHelper.getFieldInfoById(cityId);
			PostHelper.getCityInfo(cityId);
            GameState.cityIdForAttack = cityId;
			foreach(Army army in GameState.allArmyMovementToCity) {
                // The first such army from another home city shows the notice and returns, with
                // cityIdForAttack already set above.
                if ((army.destCityId == cityId) || (army.stationedCityId == cityId)) {
                    if(army.homeCityId != GameState.currentCity.id) {
						Log.e("Error with SEND ARMY");
						AssistantSmallControl control = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
						control.showOneButton(TextConstants.CAN_NOT_SEND_ARMY_FROM_THIS_CITY(), TextConstants.OK(), new ICloseClick(control));
						return;
					}
				}
			}
			GameState.sendArmyTab2Click = this;
			GameState.cityIdForAttack = cityId;
			GameState.attackType = ArmyMovementType.CAPTURE;
			switch (mode) {
				case 0:
					ControlHelper.hideAllControls();
					new IOpenSendArmyUnitsClick(this, GameState.attackType, cityId).onClick();
					break;
				// Mode 1 only records the state above and opens no window.
				case 1:
					break;
			}
		}

	}
}
