/*
 * Keeps the map camera state in static fields: the center, the zoom scale and the bounding
 * rectangle the view may not leave. It also converts between screen, map, tile and NGUI
 * coordinates. Each mutator records the old center, changes the center or the scale, then calls
 * recountMapViewport. That method clamps scale and center, rebuilds mapViewport, pushes the result
 * to API.instance.Textures and drags any moving flag object along. realOffset then holds how far
 * the center really moved after clamping. The conversions read mapViewport and currentScale, so
 * they reflect the last recount, while the zoom-animation methods only set flags and a 500-unit
 * time window on WorldMap.
 */
using System;
using UnityEngine;
namespace feudals2
{
    public class ScreenHelper
    {
        /// <summary>
        /// Direction of the last animated zoom, 1 when zooming in and -1 when zooming out;
        /// changeCurrentScale(coef, newCenter) leaves it as is when the scale is already at its
        /// limit.
        /// </summary>
        public static int movingForward;
        /// <summary>
        /// Control-layer size; recountControlViewport sets the width and height to screen pixels
        /// times controlOrthoCoef.
        /// </summary>
        public static float controlOpenglWidth = 100, controlOpenglHeight = 100, controlOrthoCoef = 1;

        /// <summary>
        /// Span read by convertPhysDimensionToOpenGL, which uses only right minus left, 200 with
        /// these values.
        /// </summary>
        public static float left = -100, top = 100, right = 100, bottom = -100;

        /// <summary>
        /// Camera center in map coordinates; recountMapViewport may move it to keep the view inside
        /// possibleViewport.
        /// </summary>
        public static float centerX = 0;
        public static float centerY = 0;
        /// <summary>
        /// Zoom factor where map units times currentScale give screen pixels, as
        /// mapSizeToScreenSize shows; recountMapViewport keeps it within minScale to maxScale.
        /// </summary>
        public static float currentScale = 1.0f;
        public static float orthoCoef = 1.0f;
        /// <summary>
        /// Center before the latest change, used to compute realOffset and the moving object's
        /// shift, and restored in state 4 when the center leaves the tile map.
        /// </summary>
        private static float oldCenterX = centerX;
        private static float oldCenterY = centerY;
        /// <summary>
        /// Distance the center actually moved in the last change, measured after clamping.
        /// </summary>
        public static Vector3 realOffset = new Vector3();

        /// <summary>
        /// Screen size times orthoCoef, and that size divided by currentScale, which is the visible
        /// map extent; the fit check reads the scaled pair before recountMapViewport refreshes it.
        /// </summary>
        private static float openglWidth = 1.0f, openglHeight = 1.0f, scaledOpenglWidth = 1, scaledOpenglHeight = 1;

        /// <summary>
        /// Visible map rectangle, rebuilt on every recount.
        /// </summary>
        public static Rectangle mapViewport = new Rectangle(0, 0, 0, 0);

        /// <summary>
        /// Bounds the visible area is clamped to; miniPossibleViewport below is a second, smaller
        /// set of bounds.
        /// </summary>
        public static Rectangle mainPossibleViewport = new Rectangle(-1501.0f, -130.0f, 1532.0f,
                                                                      -2079.0f, new Color(0.0f, 0.0f, 1.0f, 1));

        /// <summary>
        /// Bounds read by recountMapViewport and isNewCoordsInViewport; they start equal to
        /// mainPossibleViewport.
        /// </summary>
        public static Rectangle possibleViewport = mainPossibleViewport;

        public static Rectangle miniPossibleViewport = new Rectangle(-430.0f, 130.0f, 430.0f,
                                                                      -430.0f, new Color(0.0f, 0.0f, 1.0f, 1));


        /// <summary>
        /// Both recounts read UnityEngine.Screen directly, and realOffset records any center shift
        /// that the re-clamping caused.
        /// </summary>
        public static void setPhysicalSize(int width, int height) {
            oldCenterX = centerX;
            oldCenterY = centerY;
            recountControlViewport();
            recountMapViewport();
            realOffset.x = centerX - oldCenterX;
            realOffset.y = centerY - oldCenterY;
        }


        /// <summary>
        /// Setting this runs a full recount, so the stored value can end up clamped: setting 2 with
        /// maxScale 1.2 leaves 1.2.
        /// </summary>
        public static float CurrentScale {
            get { return currentScale; }
            set {
                oldCenterX = centerX;
                oldCenterY = centerY;
                currentScale = value;
                recountMapViewport();
                realOffset.x = centerX - oldCenterX;
                realOffset.y = centerY - oldCenterY;
            }
        }

        /// <summary>
        /// Clamp bounds for currentScale, applied in recountMapViewport.
        /// </summary>
        public static float maxScale = 1.2f;
        public static float minScale = 0.6f;

        public static float maxCityScale = 1.2f;
        public static float minCityScale = 0.6f;
        public static float maxMapScale = 1.0f;
        public static float minMapScale = 0.6f;
        /// <summary>
        /// Flags and saved scales set by changeMaxScale and changePreviousScale when they open an
        /// animation window.
        /// </summary>
        public static bool needChangePreviousScale = false;
        public static bool needMaxScale = false;
        public static float previousScale = 1.0f;
        public static float tempCurrentScale = 1.0f;

        /// <summary>
        /// Multiplies the scale, so 1.0 times 1.5 gives 1.5, which the recount then cuts to
        /// maxScale 1.2.
        /// </summary>
        public static void changeCurrentScale(float coef) {
            oldCenterX = centerX;
            oldCenterY = centerY;
            currentScale = currentScale * coef;
            recountMapViewport();
            realOffset.x = centerX - oldCenterX;
            realOffset.y = centerY - oldCenterY;
        }

        /// <summary>
        /// Starts a zoom-to-max animation: it saves the present scale in previousScale and
        /// tempCurrentScale, opens a window of 500 server-time units and raises needMaxScale. The
        /// scale itself is not changed here.
        /// </summary>
        public static void changeMaxScale() {
            previousScale = CurrentScale;
            WorldMap.startAnimationTime = ServerTimer.getCurrentServerTime();
            WorldMap.finishAnimationTime = WorldMap.startAnimationTime + 500;
            needMaxScale = true;
            tempCurrentScale = currentScale;
        }

        /// <summary>
        /// Moves the center before starting the animation but does not recount, so mapViewport
        /// keeps its old value until the next recount.
        /// </summary>
        public static void changeMaxScale(Vector3 newCenter) {
            oldCenterX = centerX;
            oldCenterY = centerY;
            centerX = newCenter.x;
            centerY = newCenter.y;
            changeMaxScale();
        }

        /// <summary>
        /// Sets up the same window as changeMaxScale but raises needChangePreviousScale and leaves
        /// previousScale alone.
        /// </summary>
        public static void changePreviousScale() {
            WorldMap.startAnimationTime = ServerTimer.getCurrentServerTime();
            WorldMap.finishAnimationTime = WorldMap.startAnimationTime + 500;
            needChangePreviousScale = true;
            tempCurrentScale = currentScale;
        }

        /// <summary>
        /// Recenters the view and opens an animation window; coef only picks the direction stored
        /// in movingForward and is not applied to currentScale. With coef 2 at scale 1.0 and
        /// maxScale 1.2, movingForward becomes 1; at scale 1.2 it keeps its old value.
        /// </summary>
        public static void changeCurrentScale(float coef, Vector3 newCenter) {
            oldCenterX = centerX;
            oldCenterY = centerY;
            centerX = newCenter.x;
            centerY = newCenter.y;
            WorldMap.startAnimationTime = ServerTimer.getCurrentServerTime();
            WorldMap.finishAnimationTime = WorldMap.startAnimationTime + 500;

            if (coef > 1) {
                if (currentScale != maxScale) {
                    movingForward = 1;
                }
            } else if (currentScale != minScale) {
                movingForward = -1;
            }

            recountMapViewport();
            realOffset.x = centerX - oldCenterX;
            realOffset.y = centerY - oldCenterY;
        }

        /// <summary>
        /// The offset is in screen pixels and becomes map units by dividing by the scale, so 10
        /// pixels at scale 0.5 move the center 20 units.
        /// </summary>
        public static void applyOffsetToCurrentCenter(Vector3 offset) {
            oldCenterX = centerX;
            oldCenterY = centerY;
            centerX += offset.x / CurrentScale;
            centerY += offset.y / CurrentScale;
            recountMapViewport();
            realOffset.x = centerX - oldCenterX;
            realOffset.y = centerY - oldCenterY;
        }

        /// <summary>
        /// The offset is already in map units and is added unchanged.
        /// </summary>
        public static void applyOffsetToCurrentCenterWithoutScaling(Vector3 offset) {
            oldCenterX = centerX;
            oldCenterY = centerY;
            centerX += offset.x;
            centerY += offset.y;
            recountMapViewport();
            realOffset.x = centerX - oldCenterX;
            realOffset.y = centerY - oldCenterY;
        }

        public static void recountControlViewport() {
            controlOpenglWidth = UnityEngine.Screen.width * controlOrthoCoef;
            controlOpenglHeight = UnityEngine.Screen.height * controlOrthoCoef;
        }



        /// <summary>
        /// Treats centerObject as the object's top-left corner. The corner must not be left of the
        /// left bound, the right edge must be within the right bound, the bottom edge must be at or
        /// above the bottom bound, and the top must be at least 200 units below the top bound.
        /// </summary>
        public static bool isNewCoordsInViewport(Vector3 centerObject, Vector3 sizeObject) {
            if (centerObject.x < possibleViewport.left)
                return false;
            if (centerObject.x + sizeObject.x > possibleViewport.right)
                return false;
            if (centerObject.y - sizeObject.y < possibleViewport.bottom)
                return false;
            if (centerObject.y > possibleViewport.top - 200)
                return false;
            return true;
        }



        /// <summary>
        /// The order of steps matters: the scale is clamped first and the visible extent is derived
        /// from it. The center is then clamped to that extent, and only then do mapViewport, the
        /// scene and any moving object follow.
        /// </summary>
        public static void recountMapViewport() {
            openglWidth = UnityEngine.Screen.width * orthoCoef;
            openglHeight = UnityEngine.Screen.height * orthoCoef;
            // Only one branch runs. An out-of-range scale is clamped. An in-range scale gets the
            // fit check, which sets the scale to the larger screen-to-bounds ratio so the view
            // fits. For example, screen 2000 by 1000 and bounds 1000 by 2000 give scale 2, so the
            // view is 1000 by 500.
            if (currentScale > maxScale) {
                currentScale = maxScale;
            } else if (currentScale < minScale) {
                currentScale = minScale;
            } else if (scaledOpenglWidth > possibleViewport.width() || scaledOpenglHeight > possibleViewport.height()) {
                float coef1 = openglWidth / possibleViewport.width();
                float coef2 = openglHeight / possibleViewport.height();
                currentScale = Math.Max(coef1, coef2);
            }

            scaledOpenglWidth = openglWidth / currentScale;
            scaledOpenglHeight = openglHeight / currentScale;

            // The left edge is fixed before the right, so when the view is wider than the bounds
            // the right clamp wins. Example: left -100, width 50 and centerX -90 give an edge at
            // -115, so centerX becomes -75.
            if (centerX - scaledOpenglWidth / 2 < possibleViewport.left)
                centerX = possibleViewport.left + scaledOpenglWidth / 2;

            if (centerX + scaledOpenglWidth / 2 > possibleViewport.right)
                centerX = possibleViewport.right - scaledOpenglWidth / 2;

            // The vertical edges are clamped the same way, bottom first, then top.
            if (centerY - scaledOpenglHeight / 2 < possibleViewport.bottom)
                centerY = possibleViewport.bottom + scaledOpenglHeight / 2;

            if (centerY + scaledOpenglHeight / 2 > possibleViewport.top)
                centerY = possibleViewport.top - scaledOpenglHeight / 2;

            // In state 4 a center whose tile falls outside mapTileSize, or any negative map size,
            // is rejected and the previous center is restored. A size of 0 turns off the upper
            // check on that axis.
            if (GameState.currentState == 4) {
                Point bla = IsometricHelper.pixelToTile(new Vector3(centerX, centerY));
                if (bla.x < 0 || bla.x >= WorldMap.mapTileSize.x && WorldMap.mapTileSize.x > 0 ||
                    bla.y < 0 || bla.y >= WorldMap.mapTileSize.y && WorldMap.mapTileSize.y > 0 ||
                    WorldMap.mapTileSize.x < 0 || WorldMap.mapTileSize.y < 0) {
                    centerX = oldCenterX;
                    centerY = oldCenterY;
                }
                // The background moves opposite to the center, in screen units because it is
                // multiplied by the scale.
                API.instance.Textures.MoveBackGround(-centerX * currentScale, -centerY * currentScale);

            }
            mapViewport.left = centerX - scaledOpenglWidth / 2;
            mapViewport.right = centerX + scaledOpenglWidth / 2;
            mapViewport.bottom = centerY - scaledOpenglHeight / 2;
            mapViewport.top = centerY + scaledOpenglHeight / 2;

            // In state 4 the vertical range and the scene are both shifted down by half a tile
            // height.
            if (GameState.currentState == 4) {
                mapViewport.bottom = centerY - CommonConstants.WORLD_MAP_TILE_SIZE.y / 2 - scaledOpenglHeight / 2;
                mapViewport.top = centerY - CommonConstants.WORLD_MAP_TILE_SIZE.y / 2 + scaledOpenglHeight / 2;
                API.instance.Textures.MoveSceneToBounds(-centerX, -centerY + CommonConstants.WORLD_MAP_TILE_SIZE.y / 2,
                                                        currentScale);
            } else {
                API.instance.Textures.MoveSceneToBounds(-centerX, -centerY, currentScale);
            }


            // When a flag object is being dragged and the center changed, the object's coordinates
            // shift by the center change divided by the scale. It is moved on screen only if the
            // new spot passes isNewCoordsInViewport.
            if (!GameState.dontMoveObjectWithViewport && GameState.flagObjectMoving != null &&
                GameState.flagObjectMoving.isMoving)
                if (centerX != oldCenterX || centerY != oldCenterY) {
                    GameState.currentMovingObjectCoord.x += (centerX - oldCenterX) / CurrentScale;
                    GameState.currentMovingObjectCoord.y += (centerY - oldCenterY) / CurrentScale;
                    if (isNewCoordsInViewport(GameState.currentMovingObjectCoord,
                                              GameState.flagObjectMoving.baseObject.size)) {
                        VisibleMap.instance().objects.changeObjectPixelsPosition(GameState.flagObjectMoving,
                                                                                 GameState.currentMovingObjectCoord.x,
                                                                                 GameState.currentMovingObjectCoord.y);
                    }
                }
        }

        /// <summary>
        /// Centers the view on the pixel position of tile (x, y); the recount may still clamp that
        /// center, or revert it in state 4.
        /// </summary>
        public static void setViewportToTilePosition(int x, int y) {
            Vector3 mapVector = IsometricHelper.tileToPixelF(new Point(x, y));
            centerX = mapVector.x;
            centerY = mapVector.y;
            recountMapViewport();
        }


        public static Rectangle MapViewport {
            get { return mapViewport; }
        }

        /// <summary>
        /// Converts the four screen corners to tiles, each corner supplying one bound widened by
        /// one tile. The returned rectangle holds tile indices, not map units.
        /// </summary>
        public static Rectangle TailViewport {
            get {
                int x1 = 0;
                int y1 = 0;
                int x2 = UnityEngine.Screen.width;
                int y2 = UnityEngine.Screen.height;

                int top =
                    IsometricHelper.pixelToTile(screenCoordsToMapCoords(new Vector3(x1, y2))).x - 1;
                int left =
                    IsometricHelper.pixelToTile(screenCoordsToMapCoords(new Vector3(x2, y2))).y - 1;
                int bottom =
                    IsometricHelper.pixelToTile(screenCoordsToMapCoords(new Vector3(x2, y1))).x + 1;
                int right =
                    IsometricHelper.pixelToTile(screenCoordsToMapCoords(new Vector3(x1, y1))).y + 1;

                    return new Rectangle(top, left, bottom, right);

            }
        }

        /// <summary>
        /// Uses the same corner bounds clamped to 0 through mapTileSize-1 and lists every tile that
        /// is missing or older than now minus WorldMapTile.timeToLive. Each tile is written as
        /// w*10000+h, comma-separated, so w=3 and h=12 give 30012. It returns null when no tile
        /// qualifies or WorldMap.tiles is null.
        /// </summary>
        public static string TailViewportCells {
            get {

                if (WorldMap.tiles == null)
                {
                    return null;
                }

                int x1 = 0;
                int y1 = 0;
                int x2 = UnityEngine.Screen.width;
                int y2 = UnityEngine.Screen.height;


                int top =
                    IsometricHelper.pixelToTile(screenCoordsToMapCoords(new Vector3(x1, y2))).x - 1;
                int left =
                    IsometricHelper.pixelToTile(screenCoordsToMapCoords(new Vector3(x2, y2))).y - 1;
                int bottom =
                    IsometricHelper.pixelToTile(screenCoordsToMapCoords(new Vector3(x2, y1))).x + 1;
                int right =
                    IsometricHelper.pixelToTile(screenCoordsToMapCoords(new Vector3(x1, y1))).y + 1;


                if (top < 0)
                    top = 0;
                if (left < 0)
                    left = 0;
                if (bottom < 0)
                    bottom = 0;
                if (right < 0)
                    right = 0;
                if (top >= WorldMap.mapTileSize.x - 1)
                    top = WorldMap.mapTileSize.x - 1;
                if (bottom >= WorldMap.mapTileSize.x - 1)
                    bottom = WorldMap.mapTileSize.x - 1;
                if (left >= WorldMap.mapTileSize.y - 1)
                    left = WorldMap.mapTileSize.y - 1;
                if (right >= WorldMap.mapTileSize.y - 1)
                    right = WorldMap.mapTileSize.y - 1;
                string updateTiles = null;
                long updateTime = ServerTimer.getCurrentServerTime() - WorldMapTile.timeToLive;
                for (int w = left; w <= right; w++)
                    for (int h = top; h <= bottom; h++) {
                        // tiles is indexed [h][w], where h runs over the range from the .x bounds
                        // and w over the range from the .y bounds.
                        if (WorldMap.tiles[h][w] == null ||
                            WorldMap.tiles[h][w].updateTime < updateTime) {
                            if (updateTiles == null)
                                updateTiles = "" + (w * 10000 + h);
                            else
                                updateTiles += "," + (w * 10000 + h);
                        }
                    }

                return updateTiles;
            }
        }

        public static Vector3 ViewportCenter {
            get { return new Vector3(centerX, centerY, 0); }
        }

        public static Vector3 ViewportSize {
            get { return new Vector3(scaledOpenglWidth, scaledOpenglHeight, 0); }
        }


        /// <summary>
        /// Scales a pixel count by (right - left) per screen width: 400 px on an 800 px screen with
        /// the default span 200 gives 100.
        /// </summary>
        public static float convertPhysDimensionToOpenGL(int physDimension) {
            return (float)physDimension / (float)UnityEngine.Screen.width * (right - left);
        }

        /// <summary>
        /// After recountControlViewport, controlOpenglWidth equals Screen.width*controlOrthoCoef,
        /// so each result is the screen coordinate times controlOrthoCoef squared; with the default
        /// of 1 it is unchanged.
        /// </summary>
        public static Vector3 screenCoordsToControlCoords(Vector3 screenCoords) {
            return new Vector3(controlOpenglWidth * (0 + screenCoords.x / UnityEngine.Screen.width * controlOrthoCoef),
                                controlOpenglHeight * (screenCoords.y / UnityEngine.Screen.height * controlOrthoCoef));
        }

        /// <summary>
        /// Screen y counts up from the bottom, while map y counts down from mapViewport.top. At
        /// scale 2 with left 100, screen x 50 maps to 125, and mapCoordsToScreenCoords turns that
        /// back into 50.
        /// </summary>
        public static Vector3 screenCoordsToMapCoords(Vector3 screenCoords) {
            return new Vector3(mapViewport.left + screenCoords.x / currentScale,
                                mapViewport.top - (UnityEngine.Screen.height - screenCoords.y) / currentScale);
        }

        public static Vector3 mapCoordsToScreenCoords(Vector3 mapCoords) {
            return new Vector3((mapCoords.x - mapViewport.left) * currentScale,
                                (mapCoords.y - mapViewport.top) * currentScale + UnityEngine.Screen.height);
        }

        /// <summary>
        /// Gives coordinates centered on the screen middle and scaled by the UI root's
        /// pixelSizeAdjustment. For x, half the screen width is subtracted before scaling; for y,
        /// half the activeHeight is subtracted after it.
        /// </summary>
        public static Vector3 mapCoordsToNGUICoords(Vector3 mapCoords) {
            float pixelSizeAdjustment =
                UnityEngine.GameObject.Find("UI Root").GetComponent<UIRoot>().pixelSizeAdjustment;
            float activeHeight = UnityEngine.GameObject.Find("UI Root").GetComponent<UIRoot>().activeHeight;

            float screenX = UnityEngine.Screen.width;

            float tempX1 = (mapCoords.x - mapViewport.left) * currentScale - screenX / 2;
            tempX1 = tempX1 * pixelSizeAdjustment;

            float tempY1 = (mapCoords.y - mapViewport.top) * currentScale + UnityEngine.Screen.height;
            tempY1 = tempY1 * pixelSizeAdjustment;
            tempY1 = tempY1 - activeHeight / 2;
            return new Vector3(tempX1, tempY1);
        }

        /// <summary>
        /// Projects the point to screen pixels with the scene camera, then back into world space
        /// with the NGUI camera at depth 0, because the Vector2 cast drops z. The result is divided
        /// by the x scale of the NGUI camera's parent.
        /// </summary>
        public static Vector3 coordsToNGUICoords(Vector3 mapCoords) {
            Camera cameraMap = API._SceneCamera;
            Camera cameraNGUI = API._NGUICamera;
            Vector3 screenPos = cameraNGUI.ScreenToWorldPoint((Vector2)cameraMap.WorldToScreenPoint(mapCoords)) / cameraNGUI.transform.parent.transform.localScale.x;

            return screenPos;
        }

        /// <summary>
        /// Single-axis forms of mapCoordsToScreenCoords.
        /// </summary>
        public static float mapCoordXToScreenCoordX(float mapCoordX) {
            return (mapCoordX - mapViewport.left) * currentScale;
        }

        public static float mapCoordYToScreenCoordY(float mapCoordY) {
            return (mapCoordY - mapViewport.top) * currentScale + UnityEngine.Screen.height;
        }

        public static float mapSizeToScreenSize(float mapSize) {
            return mapSize * currentScale;
        }

        /// <summary>
        /// Center before the latest change, as saved by the mutators.
        /// </summary>
        public static Vector3 OldScreenCenterPos {
            get { return new Vector3(oldCenterX, oldCenterY, 0); }
        }
    }

}
