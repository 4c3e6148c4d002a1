/*
 * Opens the "CityInfo1" window for a city. It clears targetCity and targetUser, then requests the
 * current user's city list. If the city is in the cached list, both targets are filled from it;
 * otherwise the city's info is requested from the server.
 */
using UnityEngine;

namespace feudals2 {
	class IOpenCityInfoClick : IClick {
		private int cityId;

		private bool popUp;

		private int showType;

		private IClick parentClick;
		
		public IOpenCityInfoClick(IClick parentClick, int cityId, int showType) {
			this.parentClick = parentClick;
			this.cityId = cityId;
			this.showType = showType;
		}

		/// <summary>
		/// This form leaves parentClick null, and the other constructor leaves popUp false.
		/// </summary>
		public IOpenCityInfoClick(int cityId, bool popUp, int showType) {
			this.cityId = cityId;
			this.popUp = popUp;
			this.showType = showType;
		}
		
		public void onClick() {
			GameState.targetCity = null;
			GameState.targetUser = null;
			PostHelper.getCityList(GameState.currentUser.id);
			if (!GameState.currentUser.cityList.ContainsKey(cityId)) {
				PostHelper.getCityInfo(cityId);
			}
			else if (GameState.currentUser.cityList.ContainsKey(cityId)) {
				GameState.targetCity = GameState.currentUser.cityList[cityId];
				GameState.targetUser = GameState.currentUser;
			}
            GameState.targetCityId = cityId;
			
            CityInfoControl cntrl = (CityInfoControl)ControlCollection.getInstance().getNamedControl("CityInfo1");
			cntrl.show(this, parentClick, popUp, cityId, showType);
		}

	}
}
