/*
 * Moves the view to a map tile. When GameState.currentState is 4, it centres the viewport at once,
 * replaces building and arrow indicators with map indicators and resets the UI. Otherwise it runs
 * the map switch first and centres the viewport only after a coroutine waits
 * SwitchMapAnimDuration.
 */
using UnityEngine;
using System.Collections.Generic;

namespace feudals2 {
	public class IGoToTheMapMarkClick : IClick {
		private Vector3 tile;
		
		public IGoToTheMapMarkClick(Vector3 tile) {
			this.tile = tile;
		}

		public void onClick() {        
            if (GameState.currentState == 4) {
                // The Vector3 x and y are truncated to int tile coordinates.
                ScreenHelper.setViewportToTilePosition((int)tile.x, (int)tile.y);
			    IndicatorCollection.hideAllBuildingIndicators();
			    IndicatorCollection.hideAllArrowIndicators();
			    IndicatorCollection.showAndUpdateAllMapIndicators();
                ControlHelper.hideAllControls();
				ControlHelper.showNormalState();
            } else {
                new ISwitchMapClick().onClick();
                API.mainThread.StartCoroutine(waitForFadeIn());
            }
		}

        private System.Collections.IEnumerator waitForFadeIn() {
            yield return new SynelixFeudals.WaitForTime(GameState.SwitchMapAnimDuration);
            ScreenHelper.setViewportToTilePosition((int)tile.x, (int)tile.y);
        }
	}
}
