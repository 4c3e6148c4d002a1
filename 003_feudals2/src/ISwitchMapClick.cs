/*
 * Switches between the city view and the world map behind a black-screen animation. onClick picks
 * the overlay text from the current state, plays the animation and starts waitForFadeIn, which
 * calls switchMap after half of SwitchMapAnimDuration. switchMap resets tile sizes, viewport
 * bounds, scale range, game state and indicators in shared static helpers, hides all controls and
 * starts showNoramsState, which restores the normal UI and refreshes ViewportRight after a further
 * wait.
 */
using System.Collections;
using UnityEngine;
using SynelixFeudals;

namespace feudals2
{
    public class ISwitchMapClick : IClick
    {

        public void onClick()
        {
            // In game modes 6 and 1 the switch is refused before any animation starts.
            if (GameState.gameMode == 6 || GameState.gameMode == 1)
                return;

            GameObject blackScreen = ControlCollection.getInstance().getNamedGO("BlackScreen");
            UILabel text = ControlCollection.getControlChildByName(blackScreen, "Label").GetComponent<UILabel>();
            // State 4 is the one switchMap leaves for state 3 with city tile sizes, so its label
            // reads go-to-city.
            if (GameState.currentState == 4)
            {
                text.text = TextConstants.GO_TO_CITY();
            }
            else
            {
                text.text = TextConstants.GO_TO_MAP();
            }
            Animator animator = blackScreen.GetComponent<Animator>();            
            ActiveAnimation.Play(animator, "BlackScreen", AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DisableAfterForward);

            API.mainThread.StartCoroutine(waitForFadeIn());
        }

        IEnumerator waitForFadeIn()
        {
            yield return new WaitForTime(GameState.SwitchMapAnimDuration / 2);
            switchMap();
        }

        void switchMap()
        {
            if (GameState.currentState == 4)
            {

                // Only this branch records previousScale, and both branches restore it at the end,
                // so leaving here keeps the current scale and coming back later reuses it.
                ScreenHelper.previousScale = ScreenHelper.CurrentScale;
                IsometricHelper.tileSizes = CommonConstants.CITY_TILE_SIZE;
                // halfTileSizes is derived from tileSizes and must be recomputed after every
                // change to it, e.g. a tile of 128×64 gives 64×32.
                IsometricHelper.halfTileSizes = new Vector3((float)(IsometricHelper.tileSizes.x / 2.0), (float)(IsometricHelper.tileSizes.y / 2.0));
                WorldMapHelper.clearArea();
                CommonHelper.changeGameState(3);
                ScreenHelper.possibleViewport = ScreenHelper.mainPossibleViewport;
                ScreenHelper.maxScale = ScreenHelper.maxCityScale;
                ScreenHelper.minScale = ScreenHelper.minCityScale;
                ScreenHelper.setViewportToTilePosition(46, 43);
                API.instance.Textures.ClearScene();
                MapProtocol.Clear();

                IndicatorCollection.hideAllMapIndicators();
                IndicatorCollection.showAndUpdateAllBuildingIndicators();
                IndicatorCollection.showAndUpdateAllArrowIndicators();
            }
            else
            {
                // currentCity supplies the map's starting cell and the request id below, so
                // without a city the switch stops here, after the animation has already been
                // started.
                if (GameState.currentCity == null)
                    return;
                CommonHelper.buildCancel(GameState.flagObjectMoving);

                IsometricHelper.tileSizes = CommonConstants.WORLD_MAP_TILE_SIZE;
                IsometricHelper.halfTileSizes = new Vector3((float)(IsometricHelper.tileSizes.x / 2.0), (float)(IsometricHelper.tileSizes.y / 2.0));
                // A very large rectangle lets the map viewport move almost without bounds, unlike
                // the city's mainPossibleViewport.
                ScreenHelper.possibleViewport = new Rectangle(-100000000f, 100000000f, 100000000f, -100000000f, new Color(0, 0, 1, 1));
                ScreenHelper.maxScale = ScreenHelper.maxMapScale;
                ScreenHelper.minScale = ScreenHelper.minMapScale;
                GameState.getMapAreaFlag = true;

                CommonHelper.changeGameState(4);

                ScreenHelper.setViewportToTilePosition((int)GameState.currentCity.cellCoordinates.x, (int)GameState.currentCity.cellCoordinates.y);
                MapProtocol.Enter();
                API.instance.Textures.ClearScene();
                WorldMap.instance().drawGround();
                PostHelper.getArmyMovement();
                PostHelper.getUserMarkers();
                PostHelper.getArmyDistance();
                PostHelper.queRequest(2126, GameState.currentCity.id.ToString());

                IndicatorCollection.hideAllBuildingIndicators();
                IndicatorCollection.hideAllArrowIndicators();
                IndicatorCollection.showAndUpdateAllMapIndicators();

                MapProtocol.GetTileData();
            }

            ScreenHelper.CurrentScale = ScreenHelper.previousScale;
            ScreenHelper.recountMapViewport();
            ControlHelper.hideAllControls();
            API.mainThread.StartCoroutine(showNoramsState());
        }

        public static IEnumerator showNoramsState()
        {
            yield return new WaitForTime(400);
            ControlHelper.showNormalState();
            ViewPortRight c = (ViewPortRight)ControlCollection.getInstance().getNamedControl("ViewportRight");
            c.update();
        }
    }

}
