/*
 * Loads one base map from a binary asset into a static tile grid and background image lists, draws
 * it each frame, and turns touches into tap, scroll, pinch-scale and object-move gestures.
 * instance() builds the single map on first use, and its constructor calls loadMap, which resizes
 * mapTileSize and replaces tiles before reading any tile record. draw() first shifts the viewport
 * to keep a dragged flag object in view, then advances any timed viewport glide held in GameState,
 * and only then renders. TouchEvent carries gesture state across calls in currentAction, the start
 * and previous touch positions and previousDistance, changing them inside a lock on the map
 * instance. The Synchronized instance methods lock that same instance, and the static tile methods
 * lock the type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;

namespace feudals2
{
    public class VisibleMap{
	    /// <summary>
	    /// Set only by instance() on its first call and then reused.
	    /// </summary>
	    private static volatile VisibleMap Instance = null;
	    /// <summary>
	    /// The starting size only dimensions the first tiles array. loadMap overwrites x and y in
	    /// place, so every later bounds check uses the loaded size.
	    /// </summary>
	    public static Point mapTileSize = new Point(130,135);

	    /// <summary>
	    /// A touch must be held longer than this, in ServerTimer.getCurrentServerTime units, and
	    /// moved past tapRadius before TouchEvent may start a MOVE instead of a SCROLL.
	    /// </summary>
	    private const long tapTimeout = 200;
	    /// <summary>
	    /// Screen distance from the first touch point beyond which a TAP becomes a SCROLL or MOVE.
	    /// </summary>
	    private const long tapRadius = 15;
	    /// <summary>
	    /// A tap on empty map within this interval of the previous one does not refresh
	    /// previousTapTime.
	    /// </summary>
	    private const long doubleTapTimeout = 500;
        public List<ObjectPosition> animTiles = new List<ObjectPosition>(0);
        public List<long?> animTilesTimes = new List<long?>(0);
        public long animTilesDuration;
        public ObjectsCollection objects;
        public int numLocations;
        
        /// <summary>
        /// Indexed [x, y]. Cells stay null until getTile creates them. A null cell counts as
        /// blocked in isTileBlocked and not buildable in isCanBuild, but isCanBuildWithType treats
        /// it as buildable.
        /// </summary>
        public static Tile[,] tiles = new Tile[mapTileSize.x, mapTileSize.y];
        /// <summary>
        /// Stays null until loadMap reaches its background section, and drawMap iterates it without
        /// a null check.
        /// </summary>
        public static List<ObjectPosition> bgImages = null;
        /// <summary>
        /// loadMap replaces this and pattern2Images with new empty lists, and its background loop
        /// skips "Pattern_" textures rather than adding them.
        /// </summary>
        public static List<ObjectPosition> patternImages = null;
        public static List<ObjectPosition> pattern2Images = null;
        /// <summary>
        /// Sized from the count in the asset and filled by index, so it has exactly one slot per
        /// animated record.
        /// </summary>
        public ObjectPosition[] bgAnimImages = null;
        /// <summary>
        /// Built in the constructor and drawn before bgImages in drawMap.
        /// </summary>
        public Parallax[] parallaxes;
        private static bool gridIsVisible = false;
        private Point startTilePoint = new Point();
        /// <summary>
        /// startActionPosition is fixed at a single-finger Began and measures tap-versus-drag
        /// distance. previousActionPosition is updated at the end of every TouchEvent, so scroll
        /// offsets are per event.
        /// </summary>
        private Vector3 startActionPosition, previousActionPosition;
        /// <summary>
        /// Gesture state machine: TAP on single-finger Began, then SCROLL, MOVE or SCALE while
        /// moving, and back to NONE when the gesture ends.
        /// </summary>
        private UserAction currentAction;
        private long startActionTime;
        /// <summary>
        /// Zero means no pinch baseline yet, so the first pinch move only records a distance and
        /// does not rescale.
        /// </summary>
        private float previousDistance = 0f;
	    private long previousTapTime = 0;

        /// <summary>
        /// Reachable only through instance(). The scale is set to its minimum before the map loads.
        /// </summary>
        VisibleMap() {
		    ScreenHelper.CurrentScale = ScreenHelper.minScale;

		    objects = new ObjectsCollection();
    			// loadSaved is false, so the placed-object records at the end of the asset are
    			// added to objects.
    			loadMap("bmap/newmap", false);
        MapObject skyObject1 = IDrawableObjectCollection.getMapObjectFromImage("sky_01.png");
        MapObject skyObject2 = IDrawableObjectCollection.getMapObjectFromImage("sky_02.png");
        MapObject skyObject3 = IDrawableObjectCollection.getMapObjectFromImage("sky_03.png");
        MapObject distanceObject1 = IDrawableObjectCollection.getMapObjectFromImage("distance_01_01.png");
        MapObject distanceObject2 = IDrawableObjectCollection.getMapObjectFromImage("distance_01_02.png");
        MapObject distanceObject3 = IDrawableObjectCollection.getMapObjectFromImage("distance_01_03.png");

        parallaxes = new Parallax[9];

        // The three sky layers sit at x -1465, -444 and 577, each 1021 apart. The distance layers
        // below step by the same 1021 from -1415.
        parallaxes[0] = new Parallax(skyObject1, 0.2f, 143, 100f, new Vector3(-1465, -130, 0), -2);
        parallaxes[1] = new Parallax(skyObject2, 0.2f, 143, 100f, new Vector3(-444, -130, 0), -2);
        parallaxes[2] = new Parallax(skyObject3, 0.2f, 143, 100f, new Vector3(577, -130, 0), -2);
        parallaxes[3] = new Parallax(distanceObject1, 0.5f, 466, 100f, new Vector3(-1415, -187, 0), -1);
        parallaxes[4] = new Parallax(distanceObject2, 0.5f, 466, 100f, new Vector3(-394, -301, 0), -1);
        parallaxes[5] = new Parallax(distanceObject3, 0.5f, 466, 100f, new Vector3(627, -170, 0), -1);
        // These three layers are built without an image object.
        parallaxes[6] = new Parallax(0.2f, 300, 100f, new Vector3(-1715, -200, 0), -4);
        parallaxes[7] = new Parallax(0.5f, 300, 100f, new Vector3(-2015, -150, 0), -3);
        parallaxes[8] = new Parallax(0.7f, 300, 100f, new Vector3(-1715, -120, 0), -2);
	    }

	    /// <summary>
	    /// Stores the flag that draw() checks.
	    /// </summary>
	    public static void showGrid(bool flag)
	    {
		    gridIsVisible = flag;
	    }
	    public static bool Grid
	    {
		    get { return gridIsVisible; }
	    }

	    /// <summary>
	    /// The first call constructs the map, which reads the whole map asset. Later calls return
	    /// the same object.
	    /// </summary>
	    public static VisibleMap instance() {
		    if (Instance == null)
		    {
            Log.d("VISIBLE MAP");
			    Instance = new VisibleMap();
		    }
		    return Instance;
	    }	

	    public static List<ObjectPosition> PatternImages
	    {
		    get { return patternImages; }
	    }
        public static List<ObjectPosition> Pattern2Images
	    {
		    get { return pattern2Images; }
	    }

	    /// <summary>
	    /// The stream is sequential, so the sections must be read in this order: size, start tile,
	    /// blocked tiles, relative tiles, location groups, a texture name, background images,
	    /// animated images and placed objects. Any exception is logged and swallowed, which leaves
	    /// whatever was loaded before the failure.
	    /// </summary>
	    public void loadMap(string filename,bool loadSaved){
		    try {
			    Point pos = new Point();
			    int num,numRect,tileNum;
			    string textureName;
			    ReadBinaryData stream = AssetsWrapper.getDataReader(filename);
			    mapTileSize.x=stream.ReadInt();
			    mapTileSize.y=stream.ReadInt();
			    // tiles is reallocated to the loaded size before clearTiles runs, so clearTiles
			    // and getTile index inside the new bounds.
			    tiles = new Tile[mapTileSize.x, mapTileSize.y];
			    startTilePoint.x=stream.ReadInt();
			    startTilePoint.y=stream.ReadInt();

			    // Example: a start tile of (60, 40) sets IsometricHelper.globalOffset to (41, 40).
			    IsometricHelper.globalOffset = startTilePoint;
			    IsometricHelper.globalOffset.x -= 19;

			    clearTiles();
			    // Each tile number splits as x = tileNum / mapTileSize.y, y = tileNum %
			    // mapTileSize.y. With a height of 135, tile 1000 gives x 7, y 55. Numbers outside
			    // the grid make getTile return null and are skipped.
			    numRect=stream.ReadInt();
			    for (int i = 0; i < numRect; i++){
				    tileNum = stream.ReadInt();
				    Tile tile = getTile(tileNum / mapTileSize.y, tileNum % mapTileSize.y);
				    if (tile == null) {
					    continue;
				    }
				    tile.Blocked = true;
				    tile.CanBuild = false;
			    }
			    // This list is applied after the blocked list, so a tile in both ends up
			    // unblocked, relative and not buildable.
			    numRect=stream.ReadInt();
			    for (int i = 0; i < numRect; i++){
				    tileNum = stream.ReadInt();
				    Tile tile = getTile(tileNum / mapTileSize.y, tileNum % mapTileSize.y);
				    if (tile == null) {
					    continue;
				    }
				    tile.relative = true;
				    tile.Blocked = false;
				    tile.CanBuild = false;
			    }
			    // Each location group holds a location number followed by its tile numbers. The
			    // number is stored in locationNum, which isCanBuildWithType compares with its type
			    // argument.
			    numLocations = stream.ReadInt();
			    for (int j = 0; j < numLocations; j++){
				    num = stream.ReadInt();
				    numRect = stream.ReadInt();
				    for (int i = 0; i < numRect; i++){
					    tileNum = stream.ReadInt();
					    Tile tile = getTile(tileNum / mapTileSize.y, tileNum % mapTileSize.y);
					    tile.locationNum=num;
				    }
			    }

			    textureName=stream.ReadString();
			    num = stream.ReadInt();
			    bgImages = new List<ObjectPosition>();
			    patternImages = new List<ObjectPosition>();
			    pattern2Images = new List<ObjectPosition>();


			    // Position and name are read before the "Pattern_" check, so skipped records still
			    // consume their bytes and later reads stay aligned. Asset y is negated when
			    // stored.
			    for (int i = 0; i < num; i++){
		            pos.x=stream.ReadInt();
		            pos.y=stream.ReadInt();
		            textureName=stream.ReadString();
		            {
		                if (textureName.StartsWith("Pattern_"))
		                {
		                    continue;
		                }
		 

		                MapObject mapObject = MapObject.fromImage(textureName);
		                bgImages.Add(new ObjectPosition(mapObject,
		                                                new Vector3(pos.x, -pos.y),
		                                                0,
		                                                false,
		                                                true,
		                                                true));
		            }
		        }
			    // Unlike bgImages, these images are resolved through
			    // IDrawableObjectCollection.getMapObject, and their asset y is also negated.
			    num = stream.ReadInt();
			    bgAnimImages = new ObjectPosition[num];
			    for (int i = 0; i < num; i++){
		            pos.x=stream.ReadInt();
		            pos.y=stream.ReadInt();
		            textureName=stream.ReadString();
		            {
		                MapObject mapObject = IDrawableObjectCollection.getMapObject(textureName);
		                
		                bgAnimImages[i] = new ObjectPosition(mapObject,
		                                                    new Vector3(pos.x,-pos.y),
		                                                    0,
		                                                    false,
		                                                    true,
		                                                    true);
		            }
		        }
			    // All four fields of each placed-object record are read even when loadSaved is
			    // true, which keeps the stream aligned. Objects are only added on a fresh load,
			    // and here y is used as read, without negation.
			    num = stream.ReadInt();
			    for (int i = 0; i < num; i++){
		            tileNum=stream.ReadInt();
		            pos.x=stream.ReadInt();
		            pos.y=stream.ReadInt();
		            textureName=stream.ReadString();
		            if (!loadSaved){
		                {
		                    MapObject mapObject = IDrawableObjectCollection.getMapObject(textureName);
		                    Log.d("LOAD TEMPS: "+ textureName);
		                    objects.add(mapObject,
		                                new Vector3(pos.x, pos.y), 
		                                1, 
		                                true, 
		                                true);
		                }
		            }
		        }
			   Log.d("Texture is loaded!");
		    } catch (Exception ex) {
			    // The exception is not rethrown, so the constructor still completes with a partly
			    // loaded map.
			    Log.e(ex.GetType().ToString());
			    Log.e(ex.Message);
			    Log.e(ex.StackTrace);
		    }
	    }

        /// <summary>
        /// A nonzero GameState.viewportMovingState is the glide's start time. Each frame moves the
        /// viewport center linearly from (left, top) toward (right, bottom) of
        /// startAndFinishVieportMovingPoint.
        /// </summary>
        void applyMovingViewport()
	    {
		
		    if (GameState.viewportMovingState != 0) {
			    
			    long currentTime = ServerTimer.getCurrentServerTime();
			    Vector3 delta;
			    Vector3 viewportCenter = ScreenHelper.ViewportCenter;
			    // Once the glide time has elapsed, the center snaps to the finish point and the
			    // glide state resets, so later frames skip this method.
			    if (currentTime - GameState.viewportMovingState >= CommonHelper.viewportMoveTime) {
				    delta = new Vector3(GameState.startAndFinishVieportMovingPoint.right - viewportCenter.x, 
					                    GameState.startAndFinishVieportMovingPoint.bottom - viewportCenter.y);
				    GameState.viewportMovingState = 0;
				    GameState.dontMoveObjectWithViewport = false;
			
			    } else {
				    // The delta is the interpolated target minus the current center. Example: left
				    // 100, right 300, half the move time elapsed gives target x 200; with the
				    // center at 180, delta x is 20.
				    delta = new Vector3((((GameState.startAndFinishVieportMovingPoint.right - GameState.startAndFinishVieportMovingPoint.left) * (currentTime - GameState.viewportMovingState)) / CommonHelper.viewportMoveTime) + GameState.startAndFinishVieportMovingPoint.left - viewportCenter.x,
						                (((GameState.startAndFinishVieportMovingPoint.bottom - GameState.startAndFinishVieportMovingPoint.top) * (currentTime - GameState.viewportMovingState)) / CommonHelper.viewportMoveTime) + GameState.startAndFinishVieportMovingPoint.top - viewportCenter.y);
			    }
			    ScreenHelper.applyOffsetToCurrentCenterWithoutScaling(delta);
		    }
	    }

	    /// <summary>
	    /// Keeps a dragged flag object inside the viewport by scrolling, and does nothing while a
	    /// timed glide is running. The object spans x to x + size.x and y - size.y to y.
	    /// </summary>
	    void moveViewportForFlagObjectMoving()
	    {
		    if (GameState.flagObjectMoving == null){
			    return;
		    }
		    if (GameState.viewportMovingState != 0) {
			    return;
		    }

		    Vector3 viewportCenter = ScreenHelper.ViewportCenter;
		    Vector3 viewportSize = ScreenHelper.ViewportSize;
		    Vector3 flagCoord = GameState.flagObjectMoving.pixelsPosition;
		    Vector3 flagSize = GameState.flagObjectMoving.baseObject.size;

		    float deltaX = 0, deltaY = 0;

		    // Only objects smaller than a third of the viewport in both axes use the size/3
		    // margin. Example: center x 500, width 1000, object width 90 gives a left limit of 30,
		    // so an object at x 10 yields deltaX -20.
		    if (flagSize.x < viewportSize.x / 3 && flagSize.y < viewportSize.y / 3) {

			    if (flagCoord.x < (viewportCenter.x - (viewportSize.x / 2 - flagSize.x / 3))) {
				    deltaX = (flagCoord.x) - (viewportCenter.x - (viewportSize.x / 2 - flagSize.x / 3));
			    }
			    if ((flagCoord.x + flagSize.x) > (viewportCenter.x + (viewportSize.x / 2 - flagSize.x / 3))) {
				    deltaX = (flagCoord.x +  flagSize.x) - (viewportCenter.x + (viewportSize.x / 2 - flagSize.x / 3));
			    }

			    if ((flagCoord.y - flagSize.y) < (viewportCenter.y - ((viewportSize.y) / 2 - flagSize.y / 3))) {
				    deltaY = (flagCoord.y - flagSize.y) - (viewportCenter.y - ((viewportSize.y) / 2 - flagSize.y / 3));
			    }

			    // The upper y limit is pulled a further 200 inside the viewport edge.
			    if (flagCoord.y > (viewportCenter.y + ((viewportSize.y) / 2 - flagSize.y / 3 - 200))) {
				    deltaY = (flagCoord.y) - (viewportCenter.y + ((viewportSize.y) / 2 - flagSize.y / 3  - 200));
			    }
		    }
		    
		    // This building type uses a narrower size/12 margin whatever its size. Where its
		    // conditions hit, it overwrites the deltas computed above.
		    if (GameState.flagObjectMoving.getBuildingInfo().buildingType == 25) {

			    if (flagCoord.x < (viewportCenter.x - (viewportSize.x / 2 - flagSize.x / 12))) {
				    deltaX = (flagCoord.x) - (viewportCenter.x - (viewportSize.x / 2 - flagSize.x / 12));
			    }
			    if ((flagCoord.x + flagSize.x) > (viewportCenter.x + (viewportSize.x / 2 - flagSize.x / 12))) {
				    deltaX = (flagCoord.x + flagSize.x) - (viewportCenter.x + (viewportSize.x / 2 - flagSize.x / 12));
			    }

			    if ((flagCoord.y - flagSize.y) < (viewportCenter.y - ((viewportSize.y) / 2 - flagSize.y / 12))) {
				    deltaY = (flagCoord.y - flagSize.y) - (viewportCenter.y - ((viewportSize.y) / 2 - flagSize.y / 12));
			    }

			    if (flagCoord.y > (viewportCenter.y + ((viewportSize.y) / 2 - flagSize.y / 12 - 200))) {
				    deltaY = (flagCoord.y) - (viewportCenter.y + ((viewportSize.y) / 2 - flagSize.y / 12 - 200));
			    }
		    }

		    // The flag is held true only while the offset is applied and is cleared right after,
		    // so it does not outlast this call.
		    GameState.dontMoveObjectWithViewport = true;
		
		    ScreenHelper.applyOffsetToCurrentCenterWithoutScaling(new Vector3(deltaX, deltaY));
		
		    GameState.dontMoveObjectWithViewport = false;

		    // If the center actually moved, the object is shifted by the same amount so it keeps
		    // its place on screen. currentMovingObjectCoord is synced so the next drag in
		    // TouchEvent continues from there.
		    if (viewportCenter.x != ScreenHelper.ViewportCenter.x || viewportCenter.y != ScreenHelper.ViewportCenter.y)
		    {
			    instance().objects.changeObjectPixelsPosition(GameState.flagObjectMoving,
			                                                  GameState.flagObjectMoving.pixelsPosition.x - viewportCenter.x +
			                                                  ((ScreenHelper.ViewportCenter.x)),
			                                                  GameState.flagObjectMoving.pixelsPosition.y - viewportCenter.y +
			                                                  ((ScreenHelper.ViewportCenter.y)));
			    GameState.currentMovingObjectCoord.x = GameState.flagObjectMoving.pixelsPosition.x;
			    GameState.currentMovingObjectCoord.y = GameState.flagObjectMoving.pixelsPosition.y;
		    }
	    }


	    /// <summary>
	    /// Viewport adjustments run before any drawing, so the frame renders at the updated
	    /// position.
	    /// </summary>
	    public void draw(){
		    moveViewportForFlagObjectMoving();
		    applyMovingViewport();
		    drawMap();
		    if (gridIsVisible) {
		        objects.draw();
		    } else {
		        objects.draw();
		    }
	    }
	    /// <summary>
	    /// Needs bgImages and parallaxes to be set, which loadMap and the constructor ensure.
	    /// </summary>
	    void drawMap(){
		    foreach (Parallax parallax in parallaxes) {
			    parallax.draw();
		    }

		    for (int i = 0; i < bgImages.Count; i++) {
			    bgImages[i].draw();
		    }
	    }

        /// <summary>
        /// Walks the current mapTileSize bounds, so tiles must already have at least that size.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
	    public static void clearTiles(){
		    for (int i = 0; i < mapTileSize.x; i++){
			    for (int j = 0; j < mapTileSize.y; j++){
				    tiles[i, j] = null;
			    }
		    }
	    }

	    /// <summary>
	    /// Out-of-range coordinates return null. A missing cell gets a default Tile that is stored,
	    /// so flags set on it later persist.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
        public static Tile getTile(int x, int y) {
		    if (x < 0 || y < 0 || (x >= mapTileSize.x) || (y >= mapTileSize.y)){
			    return null;
		    }
		    if (tiles[x,y] == null){
			    tiles[x,y] = new Tile(x, y, false, true, 0);
		    }
		    return tiles[x,y];
	    }


	    /// <summary>
	    /// Coordinates outside the grid and cells never created both count as blocked.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool isTileBlocked(int x, int y) {
		    if (x < 0 || y < 0 || (x >= mapTileSize.x) || (y >= mapTileSize.y) ||
		        tiles[x,y] == null)
		    {
			    return true;
		    }
		    return tiles[x,y].Blocked;
	    }

	    /// <summary>
	    /// Coordinates outside the grid and cells never created both count as not buildable.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool isCanBuild(int x, int y)
	    {
		    if (x < 0 || y < 0 || (x >= mapTileSize.x) || (y >= mapTileSize.y) ||
		        tiles[x,y] == null)
		    {
			    return false;
		    }
		    return tiles[x,y].CanBuild;
	    }

	    /// <summary>
	    /// True when an object lies at the given map coordinates. TouchEvent uses this to choose
	    /// MOVE over SCROLL.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool startMove(Vector3 coords)
	    {
		    ObjectPosition objectPosition = objects.getObjectOnCoords(coords);
		    if (objectPosition == null)
		    {
			    return false;
		    }

		    return true;
	    }

	    [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void stopMove(Vector3 coords)
	    {
	    }

	    [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void applyMove(Vector3 offset){
	    }

	    /// <summary>
	    /// Unlike isCanBuild, a cell never created returns true here. An existing cell must be
	    /// buildable and its locationNum must equal type.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual bool isCanBuildWithType(int x, int y, int type){
		    if (x < 0 || y < 0 || (x >= mapTileSize.x) || (y >= mapTileSize.y)){
			    return false;
		    }
		    if (tiles[x, y] != null){
			    return tiles[x, y].canBuild && tiles[x, y].locationNum == type;
		    }
		    return true;
	    }


	    public bool IsScaleActive()
	    {
		    return currentAction == UserAction.SCALE;
	    }

        public float PreviousDistance
        {
            get { return previousDistance; }
            set { previousDistance = value; }
        }

	    /// <summary>
	    /// Phase and main position come from the first touch only. The second touch is used only to
	    /// measure pinch distance. Returns the number of touches passed in.
	    /// </summary>
	    public int TouchEvent(SurfaceView.TouchWrapper[] touches)
	    {
            int size = touches.Length;
		    VisibleMap map = VisibleMap.instance();
        UnityEngine.TouchPhase phase = touches[0].phase;
		    Vector3 actionPosition = new Vector3(touches[0].position.x, touches[0].position.y);
		    // Used when a second finger lands during a MOVE to end the move.
		    Vector3 mapActionPosition = ScreenHelper.screenCoordsToMapCoords(actionPosition);

		    Vector3 secondPositionForScaling;

		    // With one touch the second position is (0, 0), which is only read on the pinch path.
		    if (touches.Length > 1) {
			    secondPositionForScaling = new Vector3(touches[1].position.x, touches[1].position.y);
		    } else {
			    secondPositionForScaling = new Vector3(0, 0);
		    }

		    // Locks the same instance that the Synchronized instance methods lock, so gesture
		    // state changes and startMove or stopMove calls do not interleave with them.
		    lock (map) {
			    // A single-finger press starts a TAP, records its time, halts inertial scrolling
			    // and zeroes the last scroll offset.
			    if ((phase == UnityEngine.TouchPhase.Began) && (touches.Length < 2)) {
				    
				    startActionPosition = actionPosition;
				    previousActionPosition = startActionPosition;

				    currentAction = UserAction.TAP;
				    startActionTime = ServerTimer.getCurrentServerTime();
				    CommonHelper.stopInertialMapScrolling();
				    GameState.lastMapScrollOffset = new Vector3(0, 0);
				    

				    // While a flag object is moving and the touch lies more than 40 pixels inside
				    // the x edges and the low-y edge, and below height minus a sixth (under 1000
				    // for a height of 1200), the object is centered on the finger.
				    if(GameState.flagObjectMoving != null && GameState.flagObjectMoving.isMoving && actionPosition.x > 40 && actionPosition.x < Screen.width - 40 && actionPosition.y > 40 && actionPosition.y < Screen.height - (Screen.height / 6))
				    {
					    Vector3 tmp = ScreenHelper.screenCoordsToMapCoords(actionPosition);
					    Vector3 flagSize = GameState.flagObjectMoving.baseObject.size;
					    GameState.currentMovingObjectCoord.x = tmp.x - flagSize.x / 2;
					    GameState.currentMovingObjectCoord.y = tmp.y + flagSize.y / 2;

					    instance().objects.changeObjectPixelsPosition(GameState.flagObjectMoving,
					                                                  GameState.currentMovingObjectCoord.x,
					                                                  GameState.currentMovingObjectCoord.y);
				    }
			    } else if ((phase == UnityEngine.TouchPhase.Began)&&(touches.Length > 1)) {
				    // A second finger ends any MOVE, records in actionAfterScroll whether inertial
				    // scrolling was running, and switches to SCALE with no pinch baseline.
				    if (currentAction == UserAction.MOVE) {
					    map.stopMove(mapActionPosition);
				    }
				    if (GameState.mapInertialScrollFlag){
					    GameState.actionAfterScroll = true;
					    if (GameState.currentState == 4) {
						    GameState.getMapAreaFlag = false;
					    }
				    } else {
					    GameState.actionAfterScroll = false;
				    }
				    CommonHelper.stopInertialMapScrolling();
				    currentAction = UserAction.SCALE;
				    previousDistance = 0;
			    }
			    else if (phase == UnityEngine.TouchPhase.Moved) {

                    // Moves are handled only in gameMode 1 or when gameFogMode is neither 4 nor 3.
                    // Otherwise drags are ignored.
                    if(GameState.gameMode == 1 || (GameState.gameFogMode != 4 && GameState.gameFogMode != 3)) {
			    	    	    if ((currentAction == UserAction.TAP) && (touches.Length < 2)) {
			    	    		    // After tapTimeout and beyond tapRadius, the gesture becomes
			    	    		    // MOVE if gameMode is 1 and an object lies under the start
			    	    		    // point, and SCROLL otherwise. Before the timeout, leaving the
			    	    		    // radius goes straight to SCROLL, for example 20 pixels after
			    	    		    // a short hold.
			    	    		    if ((ServerTimer.getCurrentServerTime() - startActionTime) > tapTimeout
			    	    		        && (SurfaceView.getDistance(startActionPosition, actionPosition) > tapRadius)) {
			    	    			    if (GameState.gameMode == 1 && map.startMove(ScreenHelper.screenCoordsToMapCoords(startActionPosition))) {
			    	    				    currentAction = UserAction.MOVE;
			    	    			    } else {
			    	    				    if (touches.Length < 2) {
			    	    					    currentAction = UserAction.SCROLL;
			    	    				    }
			    	    			    }
			    	    		    } else if ((SurfaceView.getDistance(startActionPosition, actionPosition) > tapRadius) && (touches.Length < 2)) {
			    	    			    currentAction = UserAction.SCROLL;
			    	    		    }
			    	    	    } else if ((touches.Length > 1)) {
			    	    		    // Any move with two or more touches switches to pinch scaling.
			    	    		    currentAction = UserAction.SCALE;
			    	    	    }

			    	    	    if (currentAction == UserAction.TAP) {
			    	    		    //	 nothing to do
			    	    	    } else if ((currentAction == UserAction.SCROLL) && (touches.Length < 2)) {
			    	    		
			    	    		    Vector3 mapCoordsCurrentPoint = ScreenHelper.screenCoordsToMapCoords(actionPosition);
			    	    		    Vector3 mapCoordsPreviousPoint = ScreenHelper.screenCoordsToMapCoords(previousActionPosition);

			    	    		    // The offset is the negated finger motion, so a 30-pixel move
			    	    		    // right gives -30 and the content follows the finger.
			    	    		    Vector3 screenOffset = new Vector3(-(actionPosition.x - previousActionPosition.x),
			    	    		                                       -(actionPosition.y - previousActionPosition.y));

			    	    		    // A moving flag object is dragged instead of the map. Screen
			    	    		    // pixels are divided by the scale to get map units, so 30
			    	    		    // pixels at scale 1.5 moves it 20.
			    	    		    if(GameState.flagObjectMoving != null && GameState.flagObjectMoving.isMoving && actionPosition.x > 40 && actionPosition.x < Screen.width - 40 && actionPosition.y > 40 && actionPosition.y < Screen.height - (Screen.height / 6))
			    	    		    {
			    	    			    GameState.currentMovingObjectCoord.x -= screenOffset.x / ScreenHelper.CurrentScale;
			    	    			    GameState.currentMovingObjectCoord.y -= screenOffset.y / ScreenHelper.CurrentScale;

			    	    			    instance().objects.changeObjectPixelsPosition(GameState.flagObjectMoving,
			    	    			                                                  GameState.currentMovingObjectCoord.x,
			    	    			                                                  GameState.currentMovingObjectCoord.y);
			    	    		    }
			    	    		    else if (!(GameState.flagObjectMoving != null && (actionPosition.x < 40 || actionPosition.x > Screen.width - 40 || actionPosition.y < 40 || actionPosition.y > Screen.height - (Screen.height / 6)))) {
			    	    			    // The map scrolls unless a flag object exists and the
			    	    			    // finger is inside the edge band, where neither the map
			    	    			    // nor the object moves.
			    	    			    ScreenHelper.applyOffsetToCurrentCenter(screenOffset);
			    	    		    }
			    	    	    } else {
			    	    		    // Scale changes by the ratio of successive finger distances.
			    	    		    // Going from 300 to 330 applies a factor of 1.1.
			    	    		    float distance = SurfaceView.getDistance(actionPosition, secondPositionForScaling);
			    	    		    if (previousDistance != 0) {
			    	    			    ScreenHelper.changeCurrentScale(distance / previousDistance);
			    	    		    }
			    	    		    previousDistance = distance;
			    	    	    }
			        }
			    }
			    else if (phase == UnityEngine.TouchPhase.Stationary) {
			    } else if (phase == UnityEngine.TouchPhase.Ended) {

				    // An ended SCALE matches no branch here, so currentAction stays SCALE until
				    // the next single-finger press resets it to TAP.
				    if (currentAction == UserAction.TAP) {
					    bool flag = true;
					    CommonHelper.stopInertialMapScrolling();

					    // When GameState.currentState is 4, the tap is resolved against WorldMap
					    // tiles instead of map objects.
					    if (GameState.currentState == 4) {
						    try
						    {

		#region TAPS

							    Point worldMapTilePoint = IsometricHelper.pixelToTile(ScreenHelper.screenCoordsToMapCoords(actionPosition));
							    WorldMapTile tile = WorldMap.getTile(worldMapTilePoint.x, worldMapTilePoint.y);
							    if (tile != null) {
								    bool waMenu = false;
								    // The gift lookup key is y * 10000 + x, so tile (17, 3) gives
								    // 30017.
								    int curTile = worldMapTilePoint.y * 10000 + worldMapTilePoint.x;
								    if (GameState.giftWorldMap.ContainsKey(curTile)) {
									    GiftWorldMap giftWorldMap = GameState.giftWorldMap[curTile];
									    if (giftWorldMap != null) {
										    waMenu = true;
										    Action_WRAPPER_GIFT_CELL_TAPPED.create(GameState.currentCity.id, curTile, giftWorldMap);
									    }
								    } else {
								    }
								    // An object type of 3 also forces loupe type 0.
								    if (tile.objectType == 3) {
									    waMenu = true;
								    }

								    GameState.tmpPoint = new Vector3(worldMapTilePoint.x, worldMapTilePoint.y);

								    // When actionAfterScroll is set, the tap only centers the
								    // viewport on the tile and opens no window.
								    if (GameState.actionAfterScroll) {
									    ScreenHelper.setViewportToTilePosition(tile.positionX, tile.positionY);
								    } else {
									    bool citySelect = false;
									    int loupeType = 0;
									    CommonHelper.moveViewportToTile(tile.positionX, tile.positionY);
									    int tmpCityId = WorldMap.getTile(worldMapTilePoint.x, worldMapTilePoint.y).objectId;
									    // A tile with a positive objectId zooms to scale 1 about
									    // the center and becomes the target. Its loupe type comes
									    // from tile.state unless waMenu forces 0.
									    if (tmpCityId > 0) {
										    citySelect = true;
										    ScreenHelper.changeCurrentScale(1, ScreenHelper.ViewportCenter);
										    GameState.targetCityId = tmpCityId;
										    if (waMenu) {
											    loupeType = 0;
										    } else {
											    switch(tile.state)
											    {
											    case 4:
												    // State 4 picks 8 when the tile's clan matches the
												    // user's clan, and 7 otherwise.
												    if(tile.clanId == GameState.currentUser.clanId)
												    {
													    loupeType = 8;
													    Log.d("Selected LoupeClanHallMY");
												    }
												    else
												    {
													    loupeType = 7;
													    Log.d("Selected LoupeClanHallEnemy");
												    }
												    break;
											    case 5:
												    loupeType = 6;
												    Log.d("Selected LoupeField");
												    break;
											    case 1:
											    case 7:
												    // States 1 and 7 pick 3 for the current city, 2 for
												    // another city in the user's cityList, and 4 for any
												    // other city.
												    if(tmpCityId != GameState.currentCity.id)
												    {											    
													    if(GameState.currentUser.cityList.ContainsKey(tmpCityId))
													    {
														    loupeType = 2;
														    Log.d("Selected LoupeNotMyCurrentCity");
													    }
													    else
													    {
														    loupeType = 4;
														    Log.d("Selected LoupeEnemyCity");
													    }
												    }
												    else
												    {
													    loupeType = 3;
													    Log.d("Selected LoupeMyCurrentCity");
												    }
												    break;
											    default:
												    loupeType = 0;
												    Log.d("Selected LoupeNone");
												    break;											    
											    }
										    }
									    }

									    // A tile without a city gives 0 with waMenu and 1
									    // otherwise. GameState.targetCityId is not changed on this
									    // path, so the window receives whatever value it already
									    // held.
									    if (!citySelect) {
										    if (waMenu) {
											    loupeType = 0;
										    } else {
											    loupeType = 1;
										    }
									    }
									    ControlHelper.openLoupeWindow(GameState.targetCityId, GameState.tmpPoint, loupeType);
								    }
								    // Set after any tap that found a world map tile, including
								    // taps that only recentered.
								    GameState.getMapAreaFlag = true;
							    }
							    Log.d("SurfaceView.onTouch.WorldMap", "tile = " + ((worldMapTilePoint == null)? "null" : "x:" + worldMapTilePoint.x + ",y:" + worldMapTilePoint.y));
						    }
						    catch (Exception e)
						    {
							
							    // Errors are logged, and currentAction is still reset to NONE
							    // below.
							    Log.e("SurfaceView.onTouch.WorldMap","error!",e);
						    }

		#endregion
					    }
	        else if (flag && GameState.gameFogMode != 4) {
		    // Outside world map mode, taps are handled only when gameFogMode is not 4.
		    bool hasTouched = false;
		    bool touchDouble = false;
		    bool touchLong = false;
		    bool canLongTap = false;
		    ObjectPosition objectPosition = null;
		    objectPosition = instance().objects.getObjectOnCoords(ScreenHelper.screenCoordsToMapCoords(actionPosition));
		    if (objectPosition != null){
			    lock(objectPosition) {
				    // The exact-type check excludes subclasses of ObjectPosition, so only plain
				    // visible objects reach MapTaps.
				    if (objectPosition.GetType().Equals(typeof(ObjectPosition)) && objectPosition.visible) {
					    touchLong = MapTaps.Instance.tapMapObject(objectPosition);
				    } else {
						    
				    }
			    }			            	
            } else
		    if (!hasTouched && !touchDouble && !touchLong && !canLongTap) {
			    // A tap on empty map refreshes previousTapTime only when the gap reaches
			    // doubleTapTimeout. With a previous tap at 1000 and this one at 1300, the gap of
			    // 300 counts as a double tap and the stored time stays 1000.
			    long curTime = ServerTimer.getCurrentServerTime();
			    if (curTime - previousTapTime < doubleTapTimeout) {
				    //double tap
			    } else {
				    previousTapTime = curTime;
			    }
		    }
	    }
		    // Every ended TAP returns to NONE, whichever path handled it.
		    currentAction = UserAction.NONE;

					    }
		    else if (currentAction == UserAction.SCROLL) {
			    // Releasing a scroll hands the motion over to inertial scrolling.
			    CommonHelper.startInertialMapScrolling();
		        currentAction = UserAction.NONE;
		    }
		    else if (currentAction == UserAction.MOVE) {
			    // Unlike the second-finger case, this passes the screen position rather than map
			    // coordinates.
			    map.stopMove(actionPosition);
			    currentAction = UserAction.NONE;
		    }
			    
				    if (touches.Length == 0) {
					    currentAction = UserAction.NONE;
				    }
			    }
            // Updated for every phase, so the next scroll delta is measured from this event.
            previousActionPosition = actionPosition;
		    }

            return size;
        }

	    
    }

}
