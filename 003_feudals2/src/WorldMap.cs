/*
 * Renders the world map every frame and turns touch input into taps, scrolls, pinch-scales and
 * object moves. One lazily created instance holds the sprite dictionary and the gesture state.
 * Tile data lives in the static jagged tiles array, bounded by mapTileSize and filled through
 * getTile and the setTileData family, which create missing tiles on demand. draw runs the frame:
 * it keeps or stops inertial scrolling, decides when to request tile data, advances the viewport
 * slide and the scale animation, then draws tile objects, the shadow ring around the current city,
 * the grid, and moving armies and carriages. TouchEvent is a state machine over currentAction, and
 * much of its state is shared through the static GameState, ScreenHelper and CommonHelper.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace feudals2
{
	public class WorldMap : BaseDrawableObject
	{

		/// <summary>
		/// Compared against differences of ServerTimer.getCurrentServerTime values. A press only
		/// becomes a fortress-building move once this much time has passed and it has travelled
		/// beyond tapRadius. Travel beyond tapRadius before that time turns it into a scroll.
		/// </summary>
		private const long tapTimeout = 200;
		/// <summary>
		/// Pixel distance in screen coordinates that touch travel must exceed to stop being a tap.
		/// draw also uses it as the per-axis threshold on lastMapScrollOffset that keeps inertial
		/// scrolling alive.
		/// </summary>
		private const long tapRadius = 15;
		private const long doubleTapTimeout = 500;

		/// <summary>
		/// Default point that the constructor installs as IsometricHelper.globalOffset.
		/// </summary>
		private Point startTilePoint = new Point ();
		/// <summary>
		/// Only its Count is read here, through TilesCount.
		/// </summary>
		public static List<int> allWmTiles = new List<int> ();

		/// <summary>
		/// Backing field for instance(), null until the first call.
		/// </summary>
		private static volatile WorldMap Instance = null;

		public ObjectsCollection objects = null;

		/// <summary>
		/// Start and end, in server time, of the scale animation that draw interpolates. Both are
		/// -1 while no animation is pending, and draw resets them to -1 once the end time passes.
		/// </summary>
		public static long startAnimationTime = -1;
		public static long finishAnimationTime = -1;

		/// <summary>
		/// Upper bounds for every tiles index check. While it is (-1,-1), every bounds check fails,
		/// so getTile returns null and no tile is drawn.
		/// </summary>
		public static Point mapTileSize = new Point (-1, -1);

		public bool gridGeometryReady = false;
		private static bool gridIsVisible = true;
		public static void showGrid(bool isVisible)
		{
			gridIsVisible = isVisible;
		}
		public static bool Grid
		{
			get { return gridIsVisible;}
		}

		/// <summary>
		/// Indexed as tiles[x][y]. Entries may be null until getTile creates them, but the outer
		/// and inner arrays must exist for every index below mapTileSize.
		/// </summary>
		public static WorldMapTile[][] tiles;
		public static List<ObjectPosition> bgImages;

		/// <summary>
		/// Starts empty; drawMap draws it after bgImages.
		/// </summary>
		private ObjectPosition[] bgAnimImages;

		/// <summary>
		/// Sprites looked up by key. drawArmy and drawCarriage index it directly, so a missing key
		/// there throws KeyNotFoundException.
		/// </summary>
		public Dictionary<string, MapObject> images = new Dictionary<string, MapObject> ();

		/// <summary>
		/// Screen position where the current single-finger press began, used to measure travel
		/// against tapRadius.
		/// </summary>
		private Vector3 startActionPosition = new Vector3 ();
		/// <summary>
		/// Overwritten at the end of every TouchEvent, so scroll offsets are deltas since the
		/// previous event, not since the press.
		/// </summary>
		private Vector3 previousActionPosition = new Vector3 ();

		/// <summary>
		/// Gesture state driven by TouchEvent. draw only requests tile data while it is NONE.
		/// </summary>
		public UserAction currentAction = UserAction.NONE;
		private long startActionTime = 0;
		/// <summary>
		/// Finger spread from the previous pinch event. A value of 0 means no baseline yet, so the
		/// first pinch move only records the distance and does not scale.
		/// </summary>
		private float previousDistance = 0f;

		/// <summary>
		/// Set when a press stopped a running inertial scroll, so the matching release is consumed
		/// instead of selecting a tile. That release clears it again.
		/// </summary>
		private bool inertialMapScrollWasCancelledByTap = false;

		/// <summary>
		/// Runs once through instance(). It resets the scale to minScale and replaces the static
		/// bgImages list. Dictionary.Add throws on a duplicate key, so each sprite key may appear
		/// only once.
		/// </summary>
		private WorldMap ()
		{
			ScreenHelper.CurrentScale = ScreenHelper.minScale;

			objects = new ObjectsCollection ();

			IsometricHelper.globalOffset = startTilePoint;
			bgImages = new List<ObjectPosition> ();
			bgAnimImages = new ObjectPosition[0];

			images = new Dictionary<string, MapObject> ();
			images.Add ("default", IDrawableObjectCollection.getMapObjectFromImage ("grass_03.png"));
			images.Add ("endOfMap", IDrawableObjectCollection.getMapObjectFromImage ("grass_04.png"));
			images.Add ("army", IDrawableObjectCollection.getMapObjectFromImage ("map_hero_2.png"));
			images.Add ("armyBig", IDrawableObjectCollection.getMapObjectFromImage ("map_hero.png"));
			images.Add ("armyBlue", IDrawableObjectCollection.getMapObjectFromImage ("indicator_player_movement_on_the_map_blue.png"));
			images.Add ("armyGreen", IDrawableObjectCollection.getMapObjectFromImage ("indicator_player_movement_on_the_map_green.png"));
			images.Add ("armyRed", IDrawableObjectCollection.getMapObjectFromImage ("indicator_player_movement_on_the_map_red.png"));
			images.Add ("armyYellow", IDrawableObjectCollection.getMapObjectFromImage ("indicator_player_movement_on_the_map_yellow.png"));
			images.Add ("marker", IDrawableObjectCollection.getMapObjectFromImage ("const_button_white.png"));
			images.Add ("marker-green", IDrawableObjectCollection.getMapObjectFromImage ("marker-green.png"));
			images.Add ("marker-red", IDrawableObjectCollection.getMapObjectFromImage ("marker-red.png"));
		}

		/// <summary>
		/// Creates the map on the first call; every later call returns that same object.
		/// </summary>
		public static WorldMap instance ()
		{
			if (Instance == null) {
				Instance = new WorldMap ();
			}

			return Instance;
		}

		public static List<ObjectPosition> BgImages {
			get{ return bgImages;}
		}

		/// <summary>
		/// Slides the viewport centre linearly from the left/top corner of
		/// startAndFinishVieportMovingPoint to its right/bottom corner. viewportMovingState holds
		/// the slide's start time, and 0 means idle. The offset passed on is target minus the
		/// current centre, which moves the centre onto the target. Example: with left 0, right 100
		/// and half of viewportMoveTime elapsed, the x target is 50.
		/// </summary>
		private void applyMovingViewport ()
		{
			if (GameState.viewportMovingState != 0) {
				long moveTime = ServerTimer.getCurrentServerTime () - GameState.viewportMovingState;
				Vector3 offset = ScreenHelper.ViewportCenter;
				Vector3 moveCoords;
				// Once the full move time has elapsed, it snaps exactly to the finish point and
				// clears the state, so the slide ends without overshoot.
				if (moveTime >= CommonHelper.viewportMoveTime) {
					moveCoords = new Vector3 (GameState.startAndFinishVieportMovingPoint.right - offset.x, GameState.startAndFinishVieportMovingPoint.bottom - offset.y);
					GameState.viewportMovingState = 0;
				} else {
					moveCoords = new Vector3 ((GameState.startAndFinishVieportMovingPoint.right - GameState.startAndFinishVieportMovingPoint.left) * moveTime / CommonHelper.viewportMoveTime + GameState.startAndFinishVieportMovingPoint.left - offset.x, (GameState.startAndFinishVieportMovingPoint.bottom - GameState.startAndFinishVieportMovingPoint.top) * moveTime / CommonHelper.viewportMoveTime + GameState.startAndFinishVieportMovingPoint.top - offset.y);
				}
				ScreenHelper.applyOffsetToCurrentCenterWithoutScaling (moveCoords);
			}
		}

		/// <summary>
		/// Update tile with given key cell.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		public virtual void updateTile (int x, int y)
		{
			// Out-of-range coordinates do nothing. In range, the tile's updateTime is reset to 0
			// if the tile exists. The flag is raised so that draw's idle branch calls
			// MapProtocol.GetTileData on its next qualifying frame.
			if ((x >= 0) && (y >= 0) && (x < mapTileSize.x) && (y < mapTileSize.y)) {
				if (tiles [x] [y] != null) {
					tiles [x] [y].updateTime = 0;
				}

				GameState.getMapAreaFlag = true;
			}
		}

		/// <summary>
		/// Called every frame. The order matters: network and inertia decisions first, then the
		/// viewport slide and scale animation, and drawing only after the viewport for this frame
		/// is final.
		/// </summary>
		public void draw ()
		{
			// In fortress-building mode, inertia handling and tile requests are skipped entirely.
			if (GameState.gameMode != GameMode.FORTRESS_BUILDING) {
				long currentServerTime = ServerTimer.getCurrentServerTime ();
				// Inertia continues while the last scroll delta exceeds tapRadius on either axis.
				// Once both axes fall to tapRadius or below, it is stopped.
				if (GameState.mapInertialScrollFlag && (Math.Abs (GameState.lastMapScrollOffset.x) > tapRadius || Math.Abs (GameState.lastMapScrollOffset.y) > tapRadius)) {
					CommonHelper.inertialMapScroll ();
				} else if (GameState.mapInertialScrollFlag && Math.Abs (GameState.lastMapScrollOffset.x) <= tapRadius && Math.Abs (GameState.lastMapScrollOffset.y) <= tapRadius) {
					CommonHelper.stopInertialMapScrolling ();
				} else if (!GameState.mapInertialScrollFlag) { 
					// After inertia stopped by timeout or user action, it waits more than 300
					// server-time units, then requests tile data once. Resetting the reason to
					// NONE keeps that request from repeating on every frame.
					if(CommonHelper.InertialMapScrollStopReasonCode == CommonHelper.InertialMapScrollStopReason.TIMEOUT ||
					   CommonHelper.InertialMapScrollStopReasonCode == CommonHelper.InertialMapScrollStopReason.USER_ACTION) {
						if (currentServerTime - CommonHelper.InertialMapScrollStopTime > 300) {
							CommonHelper.InertialMapScrollStopReasonCode = CommonHelper.InertialMapScrollStopReason.NONE;
							MapProtocol.GetTileData ();
						}
					}
				}

				// A tile request needs the map to be idle: no inertia, no zoom direction, no
				// gesture, no viewport slide, and timeBetweenRequests elapsed since
				// lastMapCellsRequest. If the flag is clear on such a frame, it is only armed, and
				// the request follows on the next qualifying frame.
				if ((!GameState.mapInertialScrollFlag) && (ScreenHelper.movingForward == 0) && (instance ().currentAction == UserAction.NONE) && (GameState.viewportMovingState == 0) && (GameState.lastMapCellsRequest + WorldMapTile.timeBetweenRequests < currentServerTime)) {
					if (GameState.getMapAreaFlag) {
						MapProtocol.GetTileData ();
						GameState.getMapAreaFlag = false;
					} else {
						GameState.getMapAreaFlag = true;
					}
				}
			}

			applyMovingViewport ();

			// Interpolates currentScale over the animation window. Example: minScale 1, maxScale
			// 3, start 1000, finish 1500, now 1250 gives 1 + 2*250/500 = 2 when zooming in.
			// movingForward 0 instead eases from tempCurrentScale toward previousScale or
			// maxMapScale.
			if ((startAnimationTime > 0) && (finishAnimationTime > 0) && (ServerTimer.getCurrentServerTime () >= startAnimationTime)) {
				if (ScreenHelper.movingForward == 1) {
					ScreenHelper.currentScale = ScreenHelper.minScale + ((ScreenHelper.maxScale - ScreenHelper.minScale) * (ServerTimer.getCurrentServerTime () - startAnimationTime) / (finishAnimationTime - startAnimationTime));
				} else if (ScreenHelper.movingForward == -1) {
					ScreenHelper.currentScale = ScreenHelper.maxScale - ((ScreenHelper.maxScale - ScreenHelper.minScale) * (ServerTimer.getCurrentServerTime () - startAnimationTime) / (finishAnimationTime - startAnimationTime));
				} else {
					if(ScreenHelper.needChangePreviousScale && ScreenHelper.previousScale < ScreenHelper.tempCurrentScale) {
						ScreenHelper.currentScale = ScreenHelper.tempCurrentScale - ((ScreenHelper.tempCurrentScale - ScreenHelper.previousScale) * (ServerTimer.getCurrentServerTime () - startAnimationTime) / (finishAnimationTime - startAnimationTime));
					}else if(ScreenHelper.needChangePreviousScale && ScreenHelper.previousScale > ScreenHelper.tempCurrentScale) {
						ScreenHelper.currentScale = ScreenHelper.tempCurrentScale + ((ScreenHelper.previousScale - ScreenHelper.tempCurrentScale) * (ServerTimer.getCurrentServerTime () - startAnimationTime) / (finishAnimationTime - startAnimationTime));
					} else if(ScreenHelper.needMaxScale && ScreenHelper.maxMapScale > ScreenHelper.tempCurrentScale) {
						ScreenHelper.currentScale = ScreenHelper.tempCurrentScale + ((ScreenHelper.maxMapScale - ScreenHelper.tempCurrentScale) * (ServerTimer.getCurrentServerTime () - startAnimationTime) / (finishAnimationTime - startAnimationTime));
					}
				}
				ScreenHelper.recountMapViewport ();
			}

			// On finish, it snaps to the exact target so the interpolation's last frame cannot
			// leave the scale short. The movingForward targets are applied last, so they win if
			// several flags are set.
			if ((finishAnimationTime > 0) && (ServerTimer.getCurrentServerTime () >= finishAnimationTime)) {
				startAnimationTime = -1;
				finishAnimationTime = -1;
				if(ScreenHelper.needChangePreviousScale) {
					ScreenHelper.currentScale = ScreenHelper.previousScale;
					ScreenHelper.needChangePreviousScale = false;
				}					
				if(ScreenHelper.needMaxScale) {
					ScreenHelper.currentScale = ScreenHelper.maxMapScale;
					ScreenHelper.needMaxScale = false;
				}
				if (ScreenHelper.movingForward == 1) {
					ScreenHelper.currentScale = ScreenHelper.maxScale;
				} else if (ScreenHelper.movingForward == -1) {
					ScreenHelper.currentScale = ScreenHelper.minScale;
				}
				ScreenHelper.movingForward = 0;
				ScreenHelper.recountMapViewport ();
			}

			// Later calls in this sequence come after earlier ones each frame. Tile objects come
			// first, then the shadow ring, grid, army and carriages.
			drawObjects ();

			drawMapShadow();
			if (GameState.currentUser.settings.Grid) {
				drawGrid ();
			}

			ControlHelper.updateCoordinates ();
			drawArmy ();
			drawCarriage ();
		}

		public virtual void drawMapShadow() {
			// The eight shadow sprites sit around the current city at offsets of ±2·shadowScale on
			// x and 0, 2 or 4·shadowScale on y. Example: a movement distance of 2 gives
			// shadowScale (2*2+1)/2 = 2.5, so x offsets of ±5 and y offsets of 0, 5 or 10 from
			// (x-1, y-1).
			int armyMovementDistance = CommonHelper.ArmyMovementDistance;
			float shadowScale = (armyMovementDistance * 2 + 1)/2f;
			Vector3 coords = GameState.currentCity.cellCoordinates;


			MapObject mapShadow = IDrawableObjectCollection.getMapObjectFromImage("tile_shadow.png");

			// The pixel position of each sprite is the rounded tile's pixel point, shifted by half
			// a tile height and then by -5.
			Vector3 region = IsometricHelper.tileFToPixelF ((float)Math.Round(coords.x - 1), ((float)Math.Round(coords.y - 1)));
			// Each sprite is created and scaled only on the first call. Later frames move it but
			// keep the scale it was given then.
			if (GameState.armyDistance1 == null) {
				GameState.armyDistance1 = new ObjectPosition (mapShadow, 
					new Vector3 (coords.x - 1, coords.y - 1), 2, true, false, true);
				GameState.armyDistance1.Scale (shadowScale, shadowScale);
			} else {
				GameState.armyDistance1.position = new Vector3 ((float)Math.Round (coords.x - 1), (float)Math.Round (coords.y - 1));
				GameState.armyDistance1.pixelsPosition = new Vector3 (region.x, region.y + CommonConstants.WORLD_MAP_TILE_SIZE.y / 2);
				GameState.armyDistance1.pixelsPosition.y -= 5;
			}

			region = IsometricHelper.tileFToPixelF ((float)Math.Round(coords.x - 1 + shadowScale *2), ((float)Math.Round(coords.y - 1)));
			if (GameState.armyDistance2 == null) {
				GameState.armyDistance2 = new ObjectPosition (mapShadow, 
					new Vector3 (coords.x - 1 + shadowScale*2, coords.y - 1), 2, true, false, true);
				GameState.armyDistance2.Scale (shadowScale, shadowScale);
			} else {
				GameState.armyDistance2.position = new Vector3 ((float)Math.Round (coords.x - 1 + shadowScale * 2), (float)Math.Round (coords.y - 1));
				GameState.armyDistance2.pixelsPosition = new Vector3 (region.x, region.y + CommonConstants.WORLD_MAP_TILE_SIZE.y / 2);
				GameState.armyDistance2.pixelsPosition.y -= 5;
			}

			region = IsometricHelper.tileFToPixelF ((float)Math.Round(coords.x - 1 - shadowScale*2), ((float)Math.Round(coords.y - 1)));
			if (GameState.armyDistance3 == null) {
				GameState.armyDistance3 = new ObjectPosition (mapShadow, 
					new Vector3 (coords.x - 1 - shadowScale*2, coords.y - 1), 2, true, false, true);
				GameState.armyDistance3.Scale (shadowScale, shadowScale);
			} else {
				GameState.armyDistance3.position = new Vector3 ((float)Math.Round (coords.x - 1 - shadowScale * 2), (float)Math.Round (coords.y - 1));
				GameState.armyDistance3.pixelsPosition = new Vector3 (region.x, region.y + CommonConstants.WORLD_MAP_TILE_SIZE.y / 2);
				GameState.armyDistance3.pixelsPosition.y -= 5;
			}

			region = IsometricHelper.tileFToPixelF ((float)Math.Round(coords.x - 1), ((float)Math.Round(coords.y -1 + shadowScale*4)));
			if (GameState.armyDistance4 == null) {
				GameState.armyDistance4 = new ObjectPosition (mapShadow, 
					new Vector3 (coords.x - 1, coords.y - 1 + shadowScale*4), 2, true, false, true);
				GameState.armyDistance4.Scale (shadowScale, shadowScale);
			} else {
				GameState.armyDistance4.position = new Vector3 ((float)Math.Round (coords.x - 1), (float)Math.Round (coords.y - 1 + shadowScale * 4));
				GameState.armyDistance4.pixelsPosition = new Vector3 (region.x, region.y + CommonConstants.WORLD_MAP_TILE_SIZE.y / 2);
				GameState.armyDistance4.pixelsPosition.y -= 5;
			}

			region = IsometricHelper.tileFToPixelF ((float)Math.Round(coords.x - 1 + shadowScale *2), ((float)Math.Round(coords.y - 1 + shadowScale * 4)));
			if (GameState.armyDistance5 == null) {
				GameState.armyDistance5 = new ObjectPosition (mapShadow, 
					new Vector3 (coords.x - 1 + shadowScale*2, coords.y - 1 + shadowScale*4), 2, true, false, true);
				GameState.armyDistance5.Scale (shadowScale, shadowScale);
			} else {
				GameState.armyDistance5.position = new Vector3 ((float)Math.Round (coords.x - 1 + shadowScale * 2), (float)Math.Round (coords.y - 1 + shadowScale * 4));
				GameState.armyDistance5.pixelsPosition = new Vector3 (region.x, region.y + CommonConstants.WORLD_MAP_TILE_SIZE.y / 2);
				GameState.armyDistance5.pixelsPosition.y -= 5;
			}

			region = IsometricHelper.tileFToPixelF ((float)Math.Round(coords.x - 1 - shadowScale *2), ((float)Math.Round(coords.y - 1 + shadowScale * 4)));
			if (GameState.armyDistance6 == null) {
				GameState.armyDistance6 = new ObjectPosition (mapShadow, 
					new Vector3 (coords.x - 1 - shadowScale*2, coords.y - 1 + shadowScale*4), 2, true, false, true);
				GameState.armyDistance6.Scale (shadowScale, shadowScale);
			} else {
				GameState.armyDistance6.position = new Vector3 ((float)Math.Round (coords.x - 1 - shadowScale * 2), (float)Math.Round (coords.y - 1 + shadowScale * 4));
				GameState.armyDistance6.pixelsPosition = new Vector3 (region.x, region.y + CommonConstants.WORLD_MAP_TILE_SIZE.y / 2);
				GameState.armyDistance6.pixelsPosition.y -= 5;
			}

			region = IsometricHelper.tileFToPixelF ((float)Math.Round(coords.x - 1 + shadowScale *2), ((float)Math.Round(coords.y - 1 + shadowScale * 2)));
			if (GameState.armyDistance7 == null) {
				GameState.armyDistance7 = new ObjectPosition (mapShadow, 
					new Vector3 (coords.x - 1 + shadowScale*2, coords.y - 1 + shadowScale*2), 2, true, false, true);
				GameState.armyDistance7.Scale (shadowScale, shadowScale);
			} else {
				GameState.armyDistance7.position = new Vector3 ((float)Math.Round (coords.x - 1 + shadowScale * 2), (float)Math.Round (coords.y - 1 + shadowScale * 2));
				GameState.armyDistance7.pixelsPosition = new Vector3 (region.x, region.y + CommonConstants.WORLD_MAP_TILE_SIZE.y / 2);
				GameState.armyDistance7.pixelsPosition.y -= 5;
			}

			region = IsometricHelper.tileFToPixelF ((float)Math.Round(coords.x - 1 - shadowScale * 2), ((float)Math.Round(coords.y - 1 + shadowScale * 2)));
			if (GameState.armyDistance8 == null) {
				GameState.armyDistance8 = new ObjectPosition (mapShadow, 
					new Vector3 (coords.x - 1 - shadowScale*2, coords.y - 1 +  shadowScale*2), 2, true, false, true);
				GameState.armyDistance8.Scale (shadowScale, shadowScale);
			} else {
				GameState.armyDistance8.position = new Vector3 ((float)Math.Round (coords.x - 1 - shadowScale * 2), (float)Math.Round (coords.y - 1 + shadowScale * 2));
				GameState.armyDistance8.pixelsPosition = new Vector3 (region.x, region.y + CommonConstants.WORLD_MAP_TILE_SIZE.y / 2);
				GameState.armyDistance8.pixelsPosition.y -= 5;
			}
				
			// All eight shadow sprites are drawn every frame, even when they were only just
			// created above.
			GameState.armyDistance1.draw ();
			GameState.armyDistance2.draw ();
			GameState.armyDistance3.draw ();
			GameState.armyDistance4.draw ();
			GameState.armyDistance5.draw ();
			GameState.armyDistance6.draw ();
			GameState.armyDistance7.draw ();
			GameState.armyDistance8.draw ();
		}

		/// <summary>
		/// Keeps one grid sprite under the tile at the viewport centre. After creation, the tile is
		/// rounded and the pixel position is shifted by 3 tile widths plus 5 to the left and by 3
		/// tile heights minus 25 on y.
		/// </summary>
		public virtual void drawGrid() {
			Vector3 center = IsometricHelper.pixelToTileF (ScreenHelper.ViewportCenter);
			MapObject gridMap = IDrawableObjectCollection.getMapObjectFromImage ("grid_map.png");
			if (GameState.mapGrid == null) {
				GameState.mapGrid = new ObjectPosition (gridMap, 
					new Vector3 (center.x, center.y), 4, true, false, true);
			} else {
				GameState.mapGrid.position = new Vector3((float)Math.Round(center.x), 
					(float)Math.Round(center.y));
				GameState.mapGrid.pixelsPosition = IsometricHelper.tileFToPixelF (GameState.mapGrid.position);
				GameState.mapGrid.pixelsPosition.x -= IsometricHelper.tileSizes.x*3+5;
				GameState.mapGrid.pixelsPosition.y += IsometricHelper.tileSizes.y*3-25;
			}
			GameState.mapGrid.draw ();
		}

		/// <summary>
		/// Copying the outer dictionary lets GameState.armyMovement gain or lose keys while this
		/// loops. The inner lists are the same objects and are not copied.
		/// </summary>
		public virtual void drawArmy() {
			Dictionary<int, List<Army>> army = new Dictionary<int, List<Army>> (GameState.armyMovement);
			long serverTime = ServerTimer.getCurrentServerTime ();
			foreach (int cityId in army.Keys)
			{
				foreach (Army army1 in army[cityId])
				{
					// progress is the total travel time and curMove the time elapsed. An army is
					// drawn only while the trip has a positive duration and has not yet finished.
					float progress = army1.moveFinish - army1.moveStart;
					float curMove = serverTime - army1.moveStart;
					if (progress > 0 && curMove <= progress)
					{ 
						Vector3 point;
						point = new Vector3 ();
						// The coordinates are packed as y*10000 + x. Example: 1230045 gives x 45,
						// y 123.
						point.y = army1.lastCityCoord/10000;
						point.x = army1.lastCityCoord%10000;
							Vector3 nextPoint;
							nextPoint = new Vector3 ();
							nextPoint.y = army1.destCityCoord/10000;
							nextPoint.x = army1.destCityCoord%10000;
							point = IsometricHelper.tileToPixelF (new Point ((int)point.x, (int)point.y));
							nextPoint = IsometricHelper.tileToPixelF (new Point ((int)nextPoint.x, (int)nextPoint.y));
							Vector3 step;
							step = new Vector3 ();
							// The drawn point is start + (end - start) * curMove / progress, in
							// pixels. Example: halfway through the trip, it lands on the midpoint
							// between the two city pixels.
							step.x = (nextPoint.x - point.x) / progress;
							step.y = (nextPoint.y - point.y) / progress;
							Vector3 pointToDraw;
							pointToDraw = new Vector3 ();
							pointToDraw.x = point.x + step.x * curMove;
							pointToDraw.y = point.y + step.y * curMove;
						// The sprite is chosen once, when armyObj is first created; later frames
						// only move it. By missionType: 3 touching one of the user's own cities is
						// green, 5 from an own city is blue, 1 or 2 from an own city is yellow, 1
						// or 2 toward an own city is red, and anything else is yellow.
						if(army1.armyObj == null) {
							MapObject image = instance().images["armyYellow"];
							if (army1.missionType == 3 && (GameState.currentUser.cityList.ContainsKey(army1.destCityId) || GameState.currentUser.cityList.ContainsKey(army1.homeCityId))) {
								image = instance().images["armyGreen"];
							} else if (army1.missionType == 4 && GameState.currentUser.cityList.ContainsKey(army1.destCityId)) {
								image = instance().images["armyYellow"];
							} else if (army1.missionType == 5 && GameState.currentUser.cityList.ContainsKey(army1.homeCityId)) {
								image = instance().images["armyBlue"];
							} else if ((army1.missionType == 1 || army1.missionType == 2) && GameState.currentUser.cityList.ContainsKey(army1.homeCityId)) {
								image = instance().images["armyYellow"];
							} else if ((army1.missionType == 1 || army1.missionType == 2) && GameState.currentUser.cityList.ContainsKey(army1.destCityId)) {
								image = instance().images["armyRed"];
							}
							army1.armyObj = new ObjectPosition(image, 
								pointToDraw, 7, false, false, true);
							army1.armyObj.Scale(1.2f, 1.2f);
						} else {
							army1.armyObj.pixelsPosition = pointToDraw;
						}
						army1.armyObj.draw();
					}
				}
			}
		}

		/// <summary>
		/// Works like drawArmy over a copy of the carriage list, always with the yellow sprite.
		/// moveStart and moveFinish are multiplied by 1000 before being compared with server time.
		/// </summary>
		public virtual void drawCarriage()
		{
			List<Carriage> carriage = new List<Carriage> (GameState.carriageMovement);
			long serverTime = ServerTimer.getCurrentServerTime ();
			for(int i=0; i<carriage.Count; i++) 
			{
				Carriage carriageInList = carriage[i];
				float progress = carriageInList.moveFinish * 1000 - carriageInList.moveStart * 1000;
				float curMove = serverTime - carriageInList.moveStart * 1000;
				if (progress > 0 && curMove <= progress)
				{ 
					Vector3 point;
					point = new Vector3 ();
					point.y = carriageInList.lastCityCoord/10000;
					point.x = carriageInList.lastCityCoord%10000;
					Vector3 nextPoint;
					nextPoint = new Vector3 ();
					nextPoint.y = carriageInList.destCityCoord/10000;
					nextPoint.x = carriageInList.destCityCoord%10000;
					point = IsometricHelper.tileToPixelF (new Point ((int)point.x, (int)point.y));
					nextPoint = IsometricHelper.tileToPixelF (new Point ((int)nextPoint.x, (int)nextPoint.y));
					Vector3 step;
					step = new Vector3 ();
					step.x = (nextPoint.x - point.x) / progress;
					step.y = (nextPoint.y - point.y) / progress;
					Vector3 pointToDraw;
					pointToDraw = new Vector3 ();
					pointToDraw.x = point.x + step.x * curMove;
					pointToDraw.y = point.y + step.y * curMove;
					if(carriageInList.carriageObj == null) {
						MapObject image = instance().images["armyYellow"];
						carriageInList.carriageObj = new ObjectPosition(image, 
							pointToDraw, 7, false, false, true);
						carriageInList.carriageObj.Scale(1.2f, 1.2f);
					} else {
						carriageInList.carriageObj.pixelsPosition = pointToDraw;
					}
					carriageInList.carriageObj.draw();
				}
			}
		}

		/// <summary>
		/// Draws the single named background texture.
		/// </summary>
		public virtual void drawGround ()
		{
			API.instance.Textures.DrawBackgroundTexture ("world_map_ground_new");
		}

		/// <summary>
		/// Visits every tile in the inclusive TailViewport range that lies inside the map and has a
		/// landscape, gift, city or marker. It then culls by pixel position against MapViewport,
		/// widened by WORLD_MAP_SHADOW.
		/// </summary>
		public virtual void drawObjects ()
		{
			Rectangle tailViewport = ScreenHelper.TailViewport;
			Rectangle realViewport = ScreenHelper.MapViewport;

			for (int x = (int)tailViewport.left; x <= tailViewport.right; x++) {
				for (int y = (int)tailViewport.top; y <= tailViewport.bottom; y++) {
					if (x >= 0 && y >= 0 && x < mapTileSize.x && y < mapTileSize.y) {
						WorldMapTile tile = tiles[x][y];
						if (tile != null) {
							if (tile.assignedLandscapeObject != null || tile.assignedGiftObject != null || tile.objectId > 0 || tile.marker != null) {
								Vector3 pixelPos = IsometricHelper.tileToPixelF (new Point (x, y));
								// The y test treats MapViewport.top as the larger pixel y and
								// bottom as the smaller one.
								if (pixelPos.x >= realViewport.left - CommonConstants.WORLD_MAP_SHADOW.x && pixelPos.x <= realViewport.right + CommonConstants.WORLD_MAP_SHADOW.x
									&& pixelPos.y <= realViewport.top + CommonConstants.WORLD_MAP_SHADOW.y && pixelPos.y >= realViewport.bottom - CommonConstants.WORLD_MAP_SHADOW.y) {
									// The gift is drawn before the city object of the same tile.
									tile.drawGiftObject ();
									tile.drawCityObject ();
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws WorldMapHelper.pixelObjects in list order.
		/// </summary>
		public virtual void drawPixelObjects()
		{
			foreach (WorldMapObject objectToDraw in WorldMapHelper.pixelObjects) {
				objectToDraw.draw ();
			}
		}

		/// <summary>
		/// Draws WorldMapHelper.complexObjects in list order.
		/// </summary>
		public virtual void drawComplexObjects()
		{
			foreach (WorldMapObject objectToDraw in WorldMapHelper.complexObjects) {
				objectToDraw.draw ();
			}
		}

		/// <summary>
		/// Static backgrounds are drawn first, then the animated ones over them.
		/// </summary>
		private void drawMap ()
		{
			for (int i = 0; i < bgImages.Count; i++) {
				bgImages [i].draw ();
			}
			for (int i = 0; i < bgAnimImages.Length; i++) {
				bgAnimImages [i].draw ();
			}
		}

		public static int TilesCount {
			get{ return allWmTiles.Count; }
		}

		/// <summary>
		/// Returns null outside the map. Inside, a missing tile is created with the "default" image
		/// and stored, so every in-range call returns a non-null tile and may allocate one.
		/// </summary>
		public static WorldMapTile getTile (int x, int y)
		{
			if (x >= 0 && y >= 0 && x < mapTileSize.x && y < mapTileSize.y) {
				if (tiles [x] [y] == null) {
					tiles [x] [y] = new WorldMapTile (x, y, true, "default");
				}
				return tiles [x] [y];
			}
			return null;
		}

		/// <summary>
		/// Unpacks the same y*10000 + x encoding. Example: 1230045 gives x 45, y 123, then it goes
		/// through getTile, so the tile is created if missing.
		/// </summary>
		public static WorldMapTile getTileByAddress (int address)
		{
			int x = address % 10000;
			int y = (int)Math.Floor (address / 10000d);

			return WorldMap.getTile(x, y);
		}

		/// <summary>
		/// Unlike getTile, this never creates a tile. A missing in-range tile counts as buildable,
		/// and anything out of range does not.
		/// </summary>
		public virtual bool isCanBuild (int x, int y)
		{
			if (x >= 0 && y >= 0 && x < mapTileSize.x && y < mapTileSize.y) {
				if (tiles [x] [y] != null) {
					return tiles [x] [y].canBuild;
				} else {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Goes through getTile, so an in-range tile is created if needed before the flag is set.
		/// </summary>
		public static void setCanBuild (int x, int y, bool can)
		{
			WorldMapTile tile = WorldMap.getTile (x, y);
			if (tile != null) {
				tile.canBuild = can;
			}
		}

		/// <summary>
		/// Shorter overload that passes 0 for immortalType, immortalExpire and cellCoordinate.
		/// </summary>
		public static void setTileData (int x, int y, int objectId, int objectType, int resourceMapId, string image, int state, int religion, int level, int buildingType, string name, int relation, bool canBuild, long lastAttackTime, int userId, string userName, int clanId, string clanName, bool online)
		{
			WorldMapTile tile = WorldMap.getTile (x, y);
			if (tile != null) {
				tile.setData (objectId, objectType, resourceMapId, image, state, religion, level, buildingType, name, relation, canBuild, lastAttackTime, userId, userName, clanId, clanName, online, 0, 0, 0);
			}
		}

		public static void setTileData (int x, int y, int objectId, int objectType, int resourceMapId, string image, int state, int religion, int level, int buildingType, string name, int relation, bool canBuild, long lastAttackTime, int userId, string userName, int clanId, string clanName, bool online, int immortalType, int immortalExpire, int cellCoordinate)
		{
			WorldMapTile tile = WorldMap.getTile (x, y);
			if (tile != null) {
				tile.setData (objectId, objectType, resourceMapId, image, state, religion, level, buildingType, name, relation, canBuild, lastAttackTime, userId, userName, clanId, clanName, online, immortalType, immortalExpire, cellCoordinate);
			}
		}

		/// <summary>
		/// Uses setDataAlt, which takes no resource id, names or relation.
		/// </summary>
		public static void setTileDataAlt (int x, int y, int objectId, int objectType, string image, int state, int religion, int level, int buildingType, long lastAttackTime, int userId, int clanId, bool online, int immortalType, int immortalExpire)
		{
			WorldMapTile tile = WorldMap.getTile (x, y);
			if (tile != null) {
				tile.setDataAlt (objectId, objectType, image, state, religion, level, buildingType, lastAttackTime, userId, clanId, online, immortalType, immortalExpire);
			}
		}

		/// <summary>
		/// Only updates canBuild, creating the tile if needed.
		/// </summary>
		public static void setTileDataPart2 (int x, int y, bool canBuild)
		{
			WorldMapTile tile = WorldMap.getTile (x, y);
			if (tile != null) {
				tile.canBuild = canBuild;
			}
		}

		/// <summary>
		/// Looks for an object at the given map coordinates. If one is found, it becomes
		/// objects.MovingPosition, and TouchEvent switches to MOVE only when this returns true.
		/// </summary>
		public virtual bool startMove (Vector3 coords)
		{
			ObjectPosition position = objects.getObjectOnCoords (coords);
			if (position == null) {
				return false;
			} else {
				objects.MovingPosition = position;
				return true;
			}
		}

		/// <summary>
		/// The coordinates are ignored; it only clears the moving object.
		/// </summary>
		public virtual void stopMove (Vector3 coords)
		{
			objects.MovingPosition = null;
		}

		public virtual void applyMove (Vector3 offset)
		{
		}
			
		/// <summary>
		/// Draws exactly as draw does.
		/// </summary>
		public void drawInverted ()
		{
			draw ();
		}

		/// <summary>
		/// Goes through getTile, so setting or clearing a marker creates the tile if missing.
		/// </summary>
		public virtual void setMarker(int x, int y, bool set)
		{
			WorldMapTile tile = WorldMap.getTile(x, y);
			if (tile != null)
			{
				tile.Marker = set;
			}
		}

		public bool IsScaleActive ()
		{
			return this.currentAction == UserAction.SCALE;
		}

		public float PreviousDistance {
			get{ return previousDistance; }
			set{ previousDistance = value; }
		}

		/// <summary>
		/// Returns touches.Length. touches[0] is read unconditionally, so the array must not be
		/// empty.
		/// </summary>
		public int TouchEvent (SurfaceView.TouchWrapper[] touches)
		{
            int result = touches.Length;
			WorldMap map = this;
			TouchPhase phase = touches [0].phase;
			Vector3 currentCoords = new Vector3 (touches [0].position.x, touches [0].position.y);
			// Used only when a second finger ends a MOVE.
			Vector3 currentMapCoords = ScreenHelper.screenCoordsToMapCoords (currentCoords);
			Vector3 previousCoords;
			// A second finger supplies the other end of the pinch distance; otherwise it is (0,0).
			if (touches.Length > 1) {
				previousCoords = new Vector3 (touches [1].position.x, touches [1].position.y);
			} else {
				previousCoords = new Vector3 (0, 0);
			}


			// A single-finger press always starts as a TAP and zeroes the scroll delta that draw's
			// inertia check reads. If this press stopped a running inertial scroll, the flag makes
			// the release consume the tap.
			if ((phase == TouchPhase.Began) && (touches.Length < 2)) {
				startActionPosition = currentCoords;
				previousActionPosition = startActionPosition;
				currentAction = UserAction.TAP;
				startActionTime = ServerTimer.getCurrentServerTime ();
				GameState.lastMapScrollOffset = new Vector3 (0, 0);
				if(CommonHelper.stopInertialMapScrolling( CommonHelper.InertialMapScrollStopReason.USER_ACTION)) {
					inertialMapScrollWasCancelledByTap = true;
				}
			} else if ((phase == TouchPhase.Began)  && (touches.Length > 1)) {
				if (currentAction == UserAction.MOVE) {
					map.stopMove (currentMapCoords);
				}
				if (GameState.mapInertialScrollFlag) {
					GameState.actionAfterScroll = true;
					if (GameState.currentState == GameStates.WORLD_MAP) {
						GameState.getMapAreaFlag = false;
					}					
				} else {
					GameState.actionAfterScroll = false;
				}
				CommonHelper.stopInertialMapScrolling(CommonHelper.InertialMapScrollStopReason.USER_ACTION);
				// previousDistance is reset so the first pinch move sets a fresh baseline instead
				// of scaling by a stale ratio.
				currentAction = UserAction.SCALE;
				previousDistance = 0f;
			} else if (phase == TouchPhase.Moved) {
				// Moves are ignored unless in fortress-building mode or gameFogMode is neither 3
				// nor 4.
				if ((GameState.gameMode == GameMode.FORTRESS_BUILDING) || ((GameState.gameFogMode != 4) && (GameState.gameFogMode != 3))) {
					if ((currentAction == UserAction.TAP) && (touches.Length < 2)) {
						// Past tapTimeout and tapRadius, a press on a movable object in
						// fortress-building mode becomes a MOVE; otherwise it becomes a SCROLL.
						// Before tapTimeout, travel beyond tapRadius already makes it a SCROLL.
						if (((ServerTimer.getCurrentServerTime () - startActionTime) > tapTimeout) && (SurfaceView.getDistance (startActionPosition, currentCoords) > tapRadius)) {
							if ((GameState.gameMode == GameMode.FORTRESS_BUILDING) && (map.startMove (ScreenHelper.screenCoordsToMapCoords (startActionPosition)))) {
								currentAction = UserAction.MOVE;
							} else if (touches.Length < 2) {
								currentAction = UserAction.SCROLL;
							}
						} else if ((SurfaceView.getDistance (startActionPosition, currentCoords) > tapRadius) && (touches.Length < 2)) {
							currentAction = UserAction.SCROLL;
						}
					} else if (touches.Length > 1) {
						currentAction = UserAction.SCALE;
					}

					if (currentAction == UserAction.TAP) {// Do nothing
					} else if ((currentAction == UserAction.SCROLL) && (touches.Length < 2)) {
						// The offset is the negated finger delta since the last event, so the map
						// follows the finger. It is also kept in lastMapScrollOffset, which draw
						// reads as its inertia threshold.
						Vector3 offset = new Vector3 (-(currentCoords.x - previousActionPosition.x), -(currentCoords.y - previousActionPosition.y));
						GameState.lastMapScrollOffset = offset;
						ScreenHelper.applyOffsetToCurrentCenter (offset);
						CommonHelper.UpInertialMapScrolling = ScreenHelper.realOffset;
					} else {
						// Scales by the ratio of the new finger spread to the old one. Example:
						// going from 100 to 120 pixels calls changeCurrentScale(1.2).
						float distance = SurfaceView.getDistance (currentCoords, previousCoords);
						if (previousDistance != 0) {
							ScreenHelper.changeCurrentScale (distance / previousDistance);
						}
						previousDistance = distance;
					}
				} else {
					// Do nothing
				}
			} else if (phase == TouchPhase.Stationary) {
				// Do nothing
			} else if (phase == TouchPhase.Ended) {
				// Lifting a finger during a pinch switches to SCROLL, so the remaining finger
				// drags the map instead of starting a new tap.
				if (currentAction == UserAction.SCALE) {
					currentAction = UserAction.SCROLL;
				} else if (currentAction == UserAction.TAP) {
					CommonHelper.stopInertialMapScrolling(CommonHelper.InertialMapScrollStopReason.USER_ACTION);
					// Only a tap that did not stop inertia selects a tile.
					if (!inertialMapScrollWasCancelledByTap) {
						try {
							Point tile = IsometricHelper.pixelToTile (ScreenHelper.screenCoordsToMapCoords (currentCoords));
							WorldMapTile tileInst = WorldMap.getTile (tile.x, tile.y);
							Point tutorialFieldTile = GameState.currentUser.tutorialFieldTile;
							// After the tutorial, any existing tile is selectable. During it, only
							// tutorialFieldTile is selectable, and only while canClickMyField is
							// true.
							if (tileInst != null && (GameState.tutorialFinish == 1 || (GameState.tutorialFinish == 0 && tutorialFieldTile != null && tile.x == tutorialFieldTile.x && tile.y == tutorialFieldTile.y && GameState.canClickMyField))) {
								bool notShowLoupeWindow = false;
								// Same y*10000 + x packing used by getTileByAddress and the gift
								// map.
								int currCoord = tile.y * 10000 + tile.x;
								// A tapped gift cell fires its action and suppresses the loupe
								// window.
								if (GameState.giftWorldMap.ContainsKey (currCoord)) {
									GiftWorldMap gift = GameState.giftWorldMap [currCoord];
									if (gift != null) {
										notShowLoupeWindow = true;
										Action_WRAPPER_GIFT_CELL_TAPPED.create (GameState.currentCity.id, currCoord, gift);
									}
								}
								// Tiles of objectType 3 show a notification instead of a loupe.
								if (tileInst.objectType == 3) {
									notShowLoupeWindow = true;
									NotificationControl.Show (TextConstants.PRESTOL_WAR_SOON ());
								}

								GameState.tmpPoint = new Vector3 (tile.x, tile.y);
								// If a second finger landed during inertia, the tap only recentres
								// the viewport on the tile.
								if (GameState.actionAfterScroll) {
									ScreenHelper.setViewportToTilePosition (tileInst.positionX, tileInst.positionY);
								} else {
									bool isOnCity = false;
									int lastLoupeType = LoupeType.NONE;
									int cityId = (WorldMap.getTile (tile.x, tile.y).objectId);
									int clanId = (WorldMap.getTile (tile.x, tile.y).clanId);
									// A positive objectId selects a loupe type from the tile
									// state. State 4 splits by clan, state 5 gives FIELD, and
									// states 1 and 7 split into the current city, another own
									// city, a clan city or an enemy city.
									if (cityId > 0) {
										isOnCity = true;
										ScreenHelper.changeMaxScale (ScreenHelper.ViewportCenter);
										GameState.targetCityId = cityId;
										if (notShowLoupeWindow) {
											lastLoupeType = LoupeType.NONE;
										} else {
											switch (tileInst.state) {
											case 4:
												if (tileInst.clanId == GameState.currentUser.clanId) {
													lastLoupeType = LoupeType.CLAN_HALL_MY;
													Log.d ("Selected LoupeClanHallMY");
												} else {
													lastLoupeType = LoupeType.CLAN_HALL_ENEMY;
													Log.d ("Selected LoupeClanHallEnemy");
												}
												break;
											case 5:
												lastLoupeType = LoupeType.FIELD;
												Log.d ("Selected LoupeField");
												break;
											case 1:
											case 7:
												if ((cityId != GameState.currentCity.id)) {
													if (GameState.currentUser.cityList.ContainsKey (cityId)) {
														lastLoupeType = LoupeType.NOT_MY_CURRENT_CITY;
														Log.d ("Selected LoupeNotMyCurrentCity");
													} else if ((GameState.currentUser.clanId > 0) && (clanId == GameState.currentUser.clanId)) {
														lastLoupeType = LoupeType.CLAN_CITY;
														Log.d ("Selected LoupeClanCity");
													} else {
														lastLoupeType = LoupeType.ENEMY_CITY;
														Log.d ("Selected LoupeEnemyCity");
													}
												} else {
													lastLoupeType = LoupeType.MY_CURRENT_CITY;
													Log.d ("Selected LoupeMyCurrentCity");
												}
												break;
											default:
												lastLoupeType = LoupeType.NONE;
												Log.d ("Selected LoupeNone");
												break;
											}
										}
									}
									// An empty tile zooms in with the ZOOM_IN loupe unless a gift
									// or notification already handled the tap.
									if (!isOnCity) {
										if (notShowLoupeWindow) {
											lastLoupeType = LoupeType.NONE;
										} else {
											ScreenHelper.changeMaxScale (ScreenHelper.ViewportCenter);
											lastLoupeType = LoupeType.ZOOM_IN;
										}
									}
									// Clan halls are re-targeted to the address stored in
									// clanHallsAddress, and that address overwrites the tile's
									// positionX and positionY.
									if (lastLoupeType == LoupeType.CLAN_HALL_ENEMY || lastLoupeType == LoupeType.CLAN_HALL_MY) {
										if (GameState.clanHallsAddress.ContainsKey (tileInst.objectId)) {
											Vector3 pt = CommonHelper.coordsToPoint (GameState.clanHallsAddress [tileInst.objectId]);
											GameState.tmpPoint = pt;
											tileInst.positionX = (int)pt.x;
											tileInst.positionY = (int)pt.y;
										}
									}
									CommonHelper.moveViewportToTile (tileInst.positionX, tileInst.positionY);
									ControlHelper.openLoupeWindow (GameState.targetCityId, GameState.tmpPoint, lastLoupeType);
								}
								// Arms a tile-data request for draw after any handled selection.
								GameState.getMapAreaFlag = true;
							}
							Log.d ("SurfaceView.onTouch.WorldMap", "tile = " + ((tile == null) ? "null" : ("x:" + tile.x + ",y:" + tile.y)));
						} catch (Exception e) {
							Log.e ("SurfaceView.onTouch.WorldMap", "error!", e);
						}
					} else {
						inertialMapScrollWasCancelledByTap = false;
					}
					currentAction = UserAction.NONE;
				} else if (currentAction == UserAction.SCROLL) {
					// Releasing a scroll hands off to inertial scrolling.
					CommonHelper.startInertialMapScrolling ();
					currentAction = UserAction.NONE;
				} else if (currentAction == UserAction.MOVE) {
					map.stopMove (currentCoords);
					currentAction = UserAction.NONE;					
				}
				if (touches.Length == 0) {
					currentAction = UserAction.NONE;
				}
			} else {
				// CANCELED event. Do nothing
			}
			// Updated on every event, including Stationary and Cancelled, so the next scroll delta
			// starts from here.
			previousActionPosition = currentCoords;
            return result;
		}
	}
}
