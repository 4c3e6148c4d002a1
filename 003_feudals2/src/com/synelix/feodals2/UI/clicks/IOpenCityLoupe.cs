/*
 * Click handler that centres the view on a tile and opens the loupe window for a city there; it
 * does nothing in game modes 1 and 6. If the game is not already in state 4, it first switches to
 * the world map. That switch cancels any pending build, sets the map tile sizes, an effectively
 * unbounded viewport and the map scale limits, changes state, clears and redraws the ground, and
 * calls PostHelper for army movements and markers. It then stores the target city and point and
 * picks a status for the window.
 */
using System;
using UnityEngine;

namespace com.synelix.feodals2.UI.clicks
{
    public class IOpenCityLoupe : feudals2.IClick
    {
        int x;
        int y;
        int cityId;

        public IOpenCityLoupe(int x, int y, int cityId)
        {
            this.x = x;
            this.y = y;
            this.cityId = cityId;
        }

        public void onClick()
        {
            if (feudals2.GameState.gameMode == 6 || feudals2.GameState.gameMode == 1)
                return;
            feudals2.ControlHelper.hideAllControls();
            feudals2.ControlHelper.showNormalState();
            if (feudals2.GameState.currentState != 4)
            {
                // Returns with the state unchanged, although all controls were already hidden
                // above.
                if (feudals2.GameState.currentCity == null) return;
                feudals2.CommonHelper.buildCancel(feudals2.GameState.flagObjectMoving);
                feudals2.IsometricHelper.tileSizes = feudals2.CommonConstants.WORLD_MAP_TILE_SIZE;
                // Half sizes are derived from the map tile size; for example, 100 by 50 gives 50
                // by 25.
                feudals2.IsometricHelper.halfTileSizes = new Vector3(Convert.ToSingle(feudals2.IsometricHelper.tileSizes.x / 2f), Convert.ToSingle(feudals2.IsometricHelper.tileSizes.y / 2f));
                feudals2.ScreenHelper.possibleViewport = new feudals2.Rectangle(-100000000, 100000000, 100000000, -100000000, new UnityEngine.Color(0, 0, 1, 1));
                feudals2.ScreenHelper.maxScale = feudals2.ScreenHelper.maxMapScale;
                feudals2.ScreenHelper.minScale = feudals2.ScreenHelper.minMapScale;
                feudals2.GameState.getMapAreaFlag = true;

                // The state is changed only after tile sizes, viewport and scale limits are set,
                // and before the scene is cleared and the ground redrawn.
                feudals2.CommonHelper.changeGameState(4);
                API.instance.Textures.ClearScene();
                feudals2.WorldMap.instance().drawGround();
                feudals2.PostHelper.getArmyMovement();
                feudals2.PostHelper.getUserMarkers();
                feudals2.IndicatorCollection.hideAllBuildingIndicators();
                feudals2.ScreenHelper.recountMapViewport();
            }

            // Runs in both cases, so a click while already on the map only moves the view and
            // reopens the window.
            feudals2.ScreenHelper.setViewportToTilePosition(x, y);
            feudals2.GameState.targetCityId = cityId;
            feudals2.GameState.tmpPoint = new Vector3(x, y);

            int status = 0;

            // Status is 3 for the current city, 2 for another city of the user, and 4 for any
            // other city. currentCity must be non-null here, even when the state was already 4.
            if (cityId != feudals2.GameState.currentCity.id)
            {
				if (feudals2.GameState.currentUser.cityList.ContainsKey(cityId))
                    status = 2;
                else
                    status = 4;
            }
            else
                status = 3;

            feudals2.ControlHelper.openLoupeWindow(cityId, new Vector3(x, y, 0), status);
        }
    }
}
