/*
 * Switches to a city view, except in game modes 6 and 1. It sets the target city and clears the
 * current city's research, room and science events. It resets isometric tile sizes to the city
 * size, leaves the map when currentState is 4, requests the city, and restores the normal state in
 * a coroutine.
 */
namespace feudals2 {
	public class IOpenCity : IClick {

		public int cityId;
		
		public IOpenCity(int cityId) {
			this.cityId = cityId;
		}
		
		public void onClick() {
            if ((GameState.gameMode == 6) || (GameState.gameMode == 1)) return;
			GameState.targetCityId = cityId;
			GameState.currentCity.clearResearchEvents();
			GameState.currentCity.clearRoomEvents();
			GameState.currentCity.clearScienceEvents();
            IsometricHelper.tileSizes = CommonConstants.CITY_TILE_SIZE;
            // Derived from tileSizes, so it must follow that assignment; for example, (128, 64)
            // would give (64, 32).
            IsometricHelper.halfTileSizes = new UnityEngine.Vector3(IsometricHelper.tileSizes.x / 2f, IsometricHelper.tileSizes.y / 2f);
            if (GameState.currentState == 4) {
                new ISwitchMapClick().onClick();
            }
			PostHelper.getUniversalCity(GameState.targetCityId);
			ControlHelper.hideAllControls();
			IndicatorCollection.hideAllMapIndicators();
			API.mainThread.StartCoroutine(ISwitchMapClick.showNoramsState());
		}

	}
}
