/*
 * Places one MapObject in the city scene and keeps that placement drawn. It holds the tile and
 * pixel position, a build state and an action state, and owns the list of RFrame sprites (rmo)
 * built from one of the base object's layer sets. setState, setActionState, regenRMO and show
 * choose the layer set: layers when actionState is 1; otherwise upgradeLayers for state 6,
 * buildLayers for state 1 and idleLayers for any other state. They rebuild rmo through
 * updateRMOFromLayer, which first removes the frames already in the scene. Each draw call can
 * regenerate missing frames, colour placement tiles, pick transparency, hand off to
 * baseObject.draw and manage indicators. Sorting orders by tempSortRank, then GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace feudals2
{
    public class ObjectPosition : IDrawableObject, IComparable<ObjectPosition>
    {			
		private ObjectPosition arrowPos; // Arrow above the landmark type of buildings

        /// <summary>
        /// Creation sequence number taken from the static count; only the full constructor assigns
        /// it, so the first object created gets 0.
        /// </summary>
        public int number;
	
		public bool dontTouchFlag;
		public bool invertedObject; // Will be viewed from the other side

        public bool visible;
        public int flashCount;
        public MapObject baseObject;
        public long sortingOrder;

        /// <summary>
        /// Scene sprites for this object, one per layer of the active layer set;
        /// isRFramesInCollection records whether they have been generated since the last removal.
        /// </summary>
        public List<RFrame> rmo = new List<RFrame>();
        public bool isRFramesInCollection;
        public long lastSelectTime = -1;

		/// <summary>
		/// sortRank feeds the depth of each frame; tempSortRank is the key CompareTo and
		/// ObjectPositionComparer sort by.
		/// </summary>
		public int sortRank;
		public int tempSortRank;
		
		/// <summary>
		/// Animation start time passed to baseObject.draw; the full constructor sets it again, so
		/// only the parameterless constructor keeps this initializer value.
		/// </summary>
		public long startTime = ServerTimer.getCurrentServerTimeForAnimation();

		public int grayFlag = -1; // Flag that is responsible for area of construction
		
		public Vector3 position;
		public Vector3 pixelsPosition;
		
		public BuildingParam bParams;
		
		public int z;
		public bool isBindedToGrid;
		
		public bool startingObject;
		public bool objectIsBeingHarvested;
		
		/// <summary>
		/// 1 selects baseObject.layers; any other value selects the state-based layer set. The full
		/// constructor starts at 2.
		/// </summary>
		public int actionState;
		public int id;
		protected internal int internalId;

        public bool isActive;
        public bool isMoving; // Was the object moved by player (true) or created randomly (false)
        
        public int? locationNum;
		
		private int startState = -1;

        public bool isRoundVector = true;

        public long lastClickHarvestTime = -1;
        public long reverseMorfingTime = -1;
        public long finishMorfingTime = -1;

        /// <summary>
        /// Applied to every frame created later in updateRMOFromLayer and to existing frames by
        /// Scale.
        /// </summary>
        private Vector3 scaleVector = new Vector3(1,1,1); // Zoom for landmarks

		public int progressBarDrawState;
		public int drawIdleLayer = -1;
		public int drawLayer = -1;
		public long harvestStartTime = -1;
		public long progressBarStartDrawTime = -1;
		
		protected internal float iconDelta;                                        // Size of the icon above the building that is available for harvest
		protected internal int iconMovingDirection = 1;                            // The direction of the icon moving
		protected internal long iconStartTime = -1;                                // The start time for animation
		
		/// <summary>
		/// Filled by recalcIconsOffset, setInverted and unsetInverted from the bounding box of the
		/// base object's areas.
		/// </summary>
		protected internal Vector3 objTempImageSize;                                // Size of picture of the landmark type of buildings
		protected internal Vector3 objTempImageOffset;                              // Offset of picture of landmark type of buildings
		private float objTempImageMinX;
		private float objTempImageMaxX;
		private float objTempImageMinY;
		private float objTempImageMaxY;
		
		public long createTime;                                   // Server time of object creation
		public int state;                                         // Current state of the building
		/// <summary>
		/// State codes: the layer selection treats 1 as building (buildLayers) and 6 as upgrading
		/// (upgradeLayers).
		/// </summary>
		public const int DONE = 0;
		public const int IN_PROGRESS = 1;
		public const int WALL_DESTROY = 6;
		public int timeToDel = -1;                                // Time before deletion (in seconds). -1 if in action or finished
		
		public bool buildForGold;                                 // Was building built for gold
		public bool paidQueue;             // Whether paid queue slot was used for builing 
		
		public double? productivityAmount;                        // Production amount for production facilities
		
		public int specific;                                      // Used for different buildings
		public int specificCost;                                  // Value of "specific" attribute if we need to spend resources on it
		
		protected internal Rhombus romb;

		
		public Vector3 lastPosition; // Use in vision for pattern, collision and fireplace
		public ObjectPosition lastObject; // Only when a building intersects one or more banners
		
		public ObjectAtributes objectAtributes;		// Banner for each localy availible resources
		public int numInViewport;		// For vViewObjects. There is this number inside its array.
		protected internal long transparencyStartTimeWhileBuilding = -1;
		protected internal int transparencyDirectionWhileBuilding = 1;
		protected internal float transparencyWhileBuilding = 0.1f;
		
		/// <summary>
		/// draw never creates a building indicator for base objects with any of these names.
		/// </summary>
		private string[] excludeWallIndicators = {
			"wallZeroOne.bin", "wallZeroTwo.bin", "wallZeroFour.bin", "wallZeroFive.bin", "wallZeroSix.bin", "wallZeroSeven.bin",
			"wallDestroyedZeroOne.bin", "wallDestroyedZeroTwo.bin", "wallDestroyedZeroThree.bin",
			"wallDestroyedZeroFour.bin", "wallDestroyedZeroFive.bin", "wallDestroyedZeroSix.bin", "wallDestroyedZeroSeven.bin"
		};
		
		public int buildingLevel = 1;
		public float factoryMineLevel = 1;
		
		private float? useCustomTransparency;
		
		public IndicatorCollection.BuildingIndicator buildingIndicator;
		public IndicatorCollection.ArrowIndicator arrowIndicator;
		
		public int cityGarbageType = -1;
		public int cityGarbagePosition = -1;
		
		public ConstructorControl constructor;

        public static int count = 0;

        /// <summary>
        /// Only field initializers run here, so baseObject and bParams stay null and number and id
        /// stay 0.
        /// </summary>
        public ObjectPosition()
        {
        }

        /***
         * Basic constructor for all objects of a city.
         * 
         * pos - position in tiles
         * startingObject - starting object or not
         * roundVector - is created position has floating point type, if set true, then all position has integer type
         */
        public ObjectPosition(
            MapObject obj,
            Vector3 pos,
            int z,
            bool bindedToGrid,
            bool startingObject,
            bool roundVector
            )
        {
            // Post-increment: this object takes the current count and the next object gets one
            // more.
            number = ObjectPosition.count++;
            startTime = ServerTimer.getCurrentServerTimeForAnimation();
            // id starts equal to internalId; the overload that takes an explicit id replaces it
            // afterwards.
            internalId = this.GetHashCode();
            id = internalId;
            invertedObject = false;
            this.startingObject = startingObject;
            isBindedToGrid = bindedToGrid;
            this.isRoundVector = roundVector;
            bParams = new BuildingParam();
            // When bound to the grid, position is in tiles and pixelsPosition is derived from it;
            // otherwise pos is used as pixels directly.
            if (isBindedToGrid)
            {
                if (this.isRoundVector) {
                	// Math.Round rounds halves to the nearest even number, so pos (2.5, 3.6)
                	// becomes (2, 4).
                	this.position = new Vector3((float)Math.Round(pos.x), (float)Math.Round(pos.y));
                } else {
                	this.position = new Vector3(pos.x, pos.y);
                }
                pixelsPosition = IsometricHelper.tileFToPixelF(this.position);
                // The base object's offset shifts the sprite origin: x is subtracted and y is
                // added, the same shift draw applies to tile markers.
                pixelsPosition.x -= obj.offset.x;
                pixelsPosition.y += obj.offset.y;
            }
            else
            {
            	this.position = new Vector3(pos.x, pos.y);
            	pixelsPosition = new Vector3(pos.x, pos.y);
            }
            // Starts one tile up and left of position, so the first comparison against position
            // always sees a difference.
            lastPosition = new Vector3(this.position.x - 1, this.position.y - 1);
            baseObject = obj;
            this.z = z;
            visible = true;
            actionState = 2;
            // rmo is still empty here, so a type-2 object gets a zero image offset until
            // recalcIconsOffset runs again.
            recalcIconsOffset();
        }

        /// <summary>
        /// Not grid-bound, so pos is taken as pixels and the rounding flag has no effect.
        /// </summary>
        public ObjectPosition(MapObject baseObject, Vector3 position) : this(baseObject, position, 0, false, false, true)
        {
        }
        public ObjectPosition(MapObject baseObject, Vector3 position, int z) : this(baseObject, position, z, false, false, true)
        {
        }
        /// <summary>
        /// Same as the full constructor, but id is replaced by the caller's value while internalId
        /// keeps the hash code.
        /// </summary>
        public ObjectPosition(MapObject baseObject, Vector3 pos, int z, bool bindedToGrid, bool startingObject, bool roundVector, int id) 
        	: this (baseObject, pos, z, bindedToGrid, startingObject, roundVector)
        {
        	this.id = id;
        }
        		
        /// <summary>
        /// Recomputes depth for the existing frames without recreating them, after sortRank or z
        /// changes. For example, sortRank 10 and z 0 give zPos -1.0 and sortingOrder -100. Each
        /// later frame sits 0.01 further back. Values beyond ±320 are clamped to ±32000 so the
        /// product stays inside the sortingOrder range.
        /// </summary>
        public void recalcRFramesZPosition(){
        	try {
        		float zPos = (float)(-sortRank) * 0.1f + (float)z * 100;

        		for (int i = 0; i < rmo.Count; i++)
        		{            
        			rmo[i].Position = new Vector3(rmo[i].Position.x, rmo[i].Position.y, zPos);
        			rmo[i].renderer.sortingOrder = zPos > 320f
        				? 32000
        					: zPos < -320f
        					? -32000
        						: (int) (zPos*100);
        			zPos -= 0.01f;
        		}
        	} catch (Exception ex){
        		Log.e("ObjectPosition error", "Error with object layers", ex);
        	}
        }

        /// <summary>
        /// Replaces all current frames with one frame per layer, using only each layer's first
        /// frame image and offset.
        /// </summary>
        private void updateRMOFromLayer(IList<Layer> layers)
        {
            // removeFromScene clears the flag, which is set again at once, so an empty layer list
            // still counts as generated.
            removeFromScene();
            isRFramesInCollection = true;

            if (layers.Count > 0)
            {
                // Same depth formula as recalcRFramesZPosition, so both produce identical
                // ordering.
                float zPos = -(float) (sortRank)*0.1f + (float) z*100;
                for (int i = 0; i < layers.Count; i++)
                {
                    TextureAtlas tex = AtlasManager.GetTexture(layers[i].frames[0].imageName);

                    // Layer y offsets are measured downward and the texture's real height is
                    // subtracted to anchor the sprite at its bottom edge.
                    RFrame rFrame = API.instance.Textures.DrawSceneTexture(layers[i].frames[0].imageName,
                        new Vector3(pixelsPosition.x + layers[i].frames[0].position.x,
                            pixelsPosition.y - layers[i].frames[0].position.y - tex.RealHeight,
                            zPos
                        ));

                    rFrame.lastPosition = new Vector2(pixelsPosition.x, pixelsPosition.y);
                    rFrame.Scale = scaleVector;
                    rFrame.renderer.sortingOrder = zPos > 320f
                        ? 32000
                        : zPos < -320f
                            ? -32000
                            : (int) (zPos*100);

                    rmo.Add(rFrame);
                    zPos -= 0.01f;
                }
            }
        }

		/// <summary>
		/// Frames are rebuilt only on a switch between 1 and 2. Any other pair of values, or the
		/// same value again, just stores the new action state.
		/// </summary>
		public void setActionState(int newActionState) {
			if (actionState == 1 && newActionState == 2) {
				API.instance.Textures.removeSceneRFrames(rmo);
				rmo.Clear();
				if (state == 6) {
					updateRMOFromLayer(baseObject.upgradeLayers);
				} else if (state == 1) {
					updateRMOFromLayer(baseObject.buildLayers);
				} else {
					updateRMOFromLayer(baseObject.idleLayers);
				}
			} else if (actionState == 2 && newActionState == 1) {
				API.instance.Textures.removeSceneRFrames(rmo);
				rmo.Clear();
				updateRMOFromLayer(baseObject.layers);
			}
			actionState = newActionState;
		}

		/// <summary>
		/// No-op when the state is unchanged. Otherwise frames are rebuilt for the current
		/// actionState, and for an actionState other than 1 or 2 only the state is stored.
		/// baseObject must be non-null because the log line reads its name.
		/// </summary>
		public void setState(int newState) {
			Log.d("ObjectPosition.setState(" + newState + ")",
				"oldState=" + this.state + "; objectName=" + this.baseObject.name);
			if (state == newState) {
				return;
			}
			state = newState;
			if (actionState == 2) {
				API.instance.Textures.removeSceneRFrames(rmo);
				rmo.Clear();
				if (state == 6) {
					updateRMOFromLayer(baseObject.upgradeLayers);
				} else if (state == 1) {
					updateRMOFromLayer(baseObject.buildLayers);
				} else {
					updateRMOFromLayer(baseObject.idleLayers);
				}
			} else if (actionState == 1) {
				API.instance.Textures.removeSceneRFrames(rmo);
				rmo.Clear();
				updateRMOFromLayer(baseObject.layers);
			}
		}
		
		public int getActionState() {
			return this.actionState;
		}




        /// <summary>
        /// Looks up the current buildingLevel without a key check, unlike the overload below, which
        /// returns null for an unknown level.
        /// </summary>
        public BuildingInfo getBuildingInfo()
        {
			return baseObject.buildingInfo[buildingLevel];
		}
		
        public BuildingInfo getBuildingInfo(int level)
        {
			if (!baseObject.buildingInfo.ContainsKey(level))
				return null;
			return baseObject.buildingInfo[level];
		}


		/// <summary>
		/// Resets the bounds and then recomputes icon size and offset. Exact Parallax instances
		/// keep all zeros. Type 2 uses the full object size and the first frame's alpha offset, or
		/// 0 when there are no frames. Other types use the bounding box of all areas, mirrored when
		/// inverted.
		/// </summary>
		public virtual void recalcIconsOffset()
        {
			objTempImageSize = new Vector3();
			objTempImageOffset = new Vector3();
			
			objTempImageMinX = objTempImageMaxX = objTempImageMinY = objTempImageMaxY = 0;
			// GetType comparison matches Parallax exactly, so subclasses of Parallax still compute
			// offsets.
			if(!GetType().Equals(typeof(Parallax))){

                if (baseObject.getObjectType() == 2)
                {
					objTempImageSize.x = baseObject.size.x;
					objTempImageSize.y = baseObject.size.y;
					if (rmo!=null && rmo.Count > 0) {
						objTempImageOffset.x = rmo[0].AtlasTexture.AlphaX;
						objTempImageOffset.y = rmo[0].AtlasTexture.AlphaY;
					} else {
						objTempImageOffset.x = 0;
						objTempImageOffset.y = 0;
					}
				}

                else { // Not landmark
						
					MapObject obj = baseObject;
					if (obj.areas == null || obj.areas.Count < 1)
					{
						objTempImageOffset.x = 0;
						objTempImageOffset.y = 0;
						objTempImageSize.x = baseObject.size.x;
						objTempImageSize.y = baseObject.size.y;
					}
					else
					{
						// Seeding min and max from the first area, rather than from zero, keeps
						// the box correct when every area lies away from the origin.
						objTempImageMinX = Math.Min(obj.areas[0].left, obj.areas[0].right);
						objTempImageMinY = Math.Min(obj.areas[0].top, obj.areas[0].bottom);
						objTempImageMaxX = Math.Max(obj.areas[0].left, obj.areas[0].right);
						objTempImageMaxY = Math.Max(obj.areas[0].top, obj.areas[0].bottom);
						foreach (Rectangle entity in obj.areas)
						{
							objTempImageMinX = Math.Min(objTempImageMinX, entity.left);
							objTempImageMinX = Math.Min(objTempImageMinX, entity.right);
							objTempImageMinY = Math.Min(objTempImageMinY, entity.top);
							objTempImageMinY = Math.Min(objTempImageMinY, entity.bottom);
							

							objTempImageMaxX = Math.Max(objTempImageMaxX, entity.left);
							objTempImageMaxX = Math.Max(objTempImageMaxX, entity.right);
							objTempImageMaxY = Math.Max(objTempImageMaxY, entity.top);
							objTempImageMaxY = Math.Max(objTempImageMaxY, entity.bottom);
						}
						
						// Mirrors horizontally inside the object width: size.x 100 with areas
						// spanning x 10..40 gives 60..90, so the size is 30 and the offset 60.
						if (invertedObject)
						{
							float mirroredMinX = baseObject.size.x - objTempImageMaxX;
							objTempImageMaxX = baseObject.size.x - objTempImageMinX;
							objTempImageMinX = mirroredMinX;
						}
						
						
						objTempImageSize.x = objTempImageMaxX - objTempImageMinX;
						objTempImageSize.y = objTempImageMaxY - objTempImageMinY;
	
						objTempImageOffset.x = objTempImageMinX;
						objTempImageOffset.y = objTempImageMinY;
					}
				}
			}
		}

		/// <summary>
		/// Overlap test between the viewport and the box from pixelsPosition.x to x+size.x and from
		/// pixelsPosition.y-size.y up to pixelsPosition.y. Touching edges count as visible, and the
		/// viewport's top is expected to be greater than its bottom.
		/// </summary>
		public virtual bool isInViewport()
		{
			Rectangle viewPort = ScreenHelper.MapViewport;
				
			return viewPort.left <= pixelsPosition.x + baseObject.size.x &&
				viewPort.right >= pixelsPosition.x &&
					viewPort.top >= pixelsPosition.y - baseObject.size.y &&
					viewPort.bottom <= pixelsPosition.y;
		}

        /// <summary>
        /// Rebuilds frames from the layer set matching type, actionState and state. For types other
        /// than 1 and 2 no frames are built or removed, yet the flag is still set.
        /// </summary>
        public void regenRMO()
        {
            if (baseObject.getObjectType() == 1)
            {
                if (actionState == 1)
                {
                    updateRMOFromLayer(baseObject.layers);
                }
                else
                if (state == 6)
                {
                    updateRMOFromLayer(baseObject.upgradeLayers);
                }
                else
                if (state == 1)
                {
                    updateRMOFromLayer(baseObject.buildLayers);
                }
                else
                {
                    updateRMOFromLayer(baseObject.idleLayers);
                }
            }
            else if (baseObject.getObjectType() == 2)
            {
                updateRMOFromLayer(baseObject.layers);
            }

            isRFramesInCollection = true;
        }

        /// <summary>
        /// Frames are generated only when none are flagged as present, so repeated show calls do
        /// not rebuild.
        /// </summary>
        public virtual void show()
        {
            if (!isRFramesInCollection)
            {
                regenRMO();
            }
            this.visible = true;

        }
        
        /// <summary>
        /// Clearing the flag makes the next show or regenRMO rebuild the frames.
        /// </summary>
        public void removeFromScene()
        {
            API.instance.Textures.removeSceneRFrames(this.rmo);
            rmo.Clear();
            isRFramesInCollection = false;
        }
        
        /// <summary>
        /// Defers hide through a coroutine on API.mainThread, so hide is scheduled on the main
        /// thread instead of running inside this call.
        /// </summary>
        public void hideMainThread()
        {
        	API.mainThread.StartCoroutine(hide1());
        }
        
        public IEnumerator hide1()
        {
        	// A single yield before hide, so hiding happens on a later coroutine step.
        	yield return true;
        	
        	hide();
        }
        
        /// <summary>
        /// Indicators are only hidden, not removed, so draw can show them again; visible false
        /// makes draw skip everything.
        /// </summary>
        public virtual void hide()
        {
        	
        	if(isRFramesInCollection){
        		removeFromScene();
        	}
        	
        	if(buildingIndicator != null){
        		buildingIndicator.hide();
        	}
        	
        	if(arrowIndicator != null){
        		arrowIndicator.hide();
        	}
        	visible = false;
        }
        
        public virtual void setIconStartTime() {
        	iconStartTime = ServerTimer.getCurrentServerTime();
        }
        
        public virtual void setBuildingTransparencyStartTime() {
        	transparencyStartTimeWhileBuilding = ServerTimer.getCurrentServerTime();
        }
        
        /// <summary>
        /// Acts only when not yet inverted and when any attached objectAtributes allow rotation.
        /// Unlike recalcIconsOffset, it does not reset the bounds first and leaves type-2 offsets
        /// unchanged.
        /// </summary>
        public virtual void setInverted( ){
        	if(!invertedObject){
				if (objectAtributes != null && !objectAtributes.canRotate) {
					return;
				}
				invertedObject = true;
        		
        		if(isBindedToGrid){
        			// The pixel position is recomputed from tiles, and for an exact MapObject base
        			// x is shifted by offset.x - size.x: offset 20 and width 100 move it 80 left
        			// of the raw tile pixel, versus 20 when not inverted.
        			IsometricHelper.tileFToPixelF(position.x, position.y, ref pixelsPosition);
        			if(baseObject.GetType().Equals(typeof(MapObject))){
        				pixelsPosition.x += baseObject.offset.x - baseObject.size.x;
        				pixelsPosition.y += baseObject.offset.y;
        			}
        		}
        		
        		if(baseObject.getObjectType() != 2 && !GetType().Equals(typeof(Parallax))){
        			MapObject obj = baseObject;
        			
        			if(obj.areas != null && obj.areas.Count > 0){
	        			
	        			objTempImageMinX = Math.Min(obj.areas[0].left, obj.areas[0].right);
	        			objTempImageMinY = Math.Min(obj.areas[0].top, obj.areas[0].bottom);
	        			objTempImageMaxX = Math.Max(obj.areas[0].left, obj.areas[0].right);
	        			objTempImageMaxY = Math.Max(obj.areas[0].top, obj.areas[0].bottom);
						foreach (Rectangle entity in obj.areas){
							objTempImageMinX = Math.Min(objTempImageMinX, entity.left);
							objTempImageMinX = Math.Min(objTempImageMinX, entity.right);
							objTempImageMinY = Math.Min(objTempImageMinY, entity.top);
							objTempImageMinY = Math.Min(objTempImageMinY, entity.bottom);
							
	
							objTempImageMaxX = Math.Max(objTempImageMaxX, entity.left);
							objTempImageMaxX = Math.Max(objTempImageMaxX, entity.right);
							objTempImageMaxY = Math.Max(objTempImageMaxY, entity.top);
							objTempImageMaxY = Math.Max(objTempImageMaxY, entity.bottom);	
						}
						
		        		// invertedObject was just set true, so the bounds are always mirrored
		        		// here.
		        		if (invertedObject)
		        		{
							float mirroredMinX = baseObject.size.x - objTempImageMaxX;
							objTempImageMaxX = baseObject.size.x - objTempImageMinX;
							objTempImageMinX = mirroredMinX;
		        		}
						
						
						objTempImageSize.x = objTempImageMaxX - objTempImageMinX;
						objTempImageSize.y = objTempImageMaxY - objTempImageMinY;
						
						objTempImageOffset.x = objTempImageMinX;
						objTempImageOffset.y = objTempImageMinY;
					}
				}
        		
        	}
        }
        
        /// <summary>
        /// Reverse of setInverted: same rotation guard. The pixel x shift goes back to -offset.x,
        /// matching the constructor, and the bounds are unmirrored.
        /// </summary>
        public virtual void unsetInverted(){
        	if(invertedObject){
				if (objectAtributes != null && !objectAtributes.canRotate) {
					return;
				}
				invertedObject = false;
        		
        		if(isBindedToGrid){
        			IsometricHelper.tileFToPixelF(position.x, position.y, ref pixelsPosition);
        			if(baseObject.GetType().Equals(typeof(MapObject))){
        				pixelsPosition.x -= baseObject.offset.x;
        				pixelsPosition.y += baseObject.offset.y;
        			}
        		}
        		
				// Bounds are zeroed first, so when no areas apply only min and max are reset while
				// the size and offset from before stay unchanged.
				objTempImageMinX = objTempImageMaxX = objTempImageMinY = objTempImageMaxY = 0;
        		if(baseObject.getObjectType() != 2 && !GetType().Equals(typeof(Parallax))){
        			MapObject obj = baseObject;
        			
        			if(obj.areas != null && obj.areas.Count > 0){
	        			
	        			objTempImageMinX = Math.Min(obj.areas[0].left, obj.areas[0].right);
	        			objTempImageMinY = Math.Min(obj.areas[0].top, obj.areas[0].bottom);
	        			objTempImageMaxX = Math.Max(obj.areas[0].left, obj.areas[0].right);
	        			objTempImageMaxY = Math.Max(obj.areas[0].top, obj.areas[0].bottom);
						foreach (Rectangle entity in obj.areas){
							objTempImageMinX = Math.Min(objTempImageMinX, entity.left);
							objTempImageMinX = Math.Min(objTempImageMinX, entity.right);
							objTempImageMinY = Math.Min(objTempImageMinY, entity.top);
							objTempImageMinY = Math.Min(objTempImageMinY, entity.bottom);
							
	
							objTempImageMaxX = Math.Max(objTempImageMaxX, entity.left);
							objTempImageMaxX = Math.Max(objTempImageMaxX, entity.right);
							objTempImageMaxY = Math.Max(objTempImageMaxY, entity.top);
							objTempImageMaxY = Math.Max(objTempImageMaxY, entity.bottom);	
						}
						
		        		if (invertedObject)
		        		{
							float mirroredMinX = baseObject.size.x - objTempImageMaxX;
							objTempImageMaxX = baseObject.size.x - objTempImageMinX;
							objTempImageMinX = mirroredMinX;
		        		}
						
						
						objTempImageSize.x = objTempImageMaxX - objTempImageMinX;
						objTempImageSize.y = objTempImageMaxY - objTempImageMinY;
						
						objTempImageOffset.x = objTempImageMinX;
						objTempImageOffset.y = objTempImageMinY;
					}
				}
        	}
        }
        
        private bool isThisMapObject ()
        {
        	return this.GetType().Equals(typeof(MapObject)) && this.baseObject != null && true;
        }
        
        private bool ifMapObjectHasSquareSize ()
        {
        	return isThisMapObject() && this.baseObject.tileSize.x == this.baseObject.tileSize.y;
        }

        /// <summary>
        /// Per-frame update. It runs only while visible and does four things in order: placement
        /// tile preview, frame regeneration, the base object's draw, and indicator upkeep.
        /// </summary>
        public void draw()
        {
            if (visible)
            {
                // The tile preview runs only while some object is being moved, and then for the
                // moving object itself or for an object in state 1 or 2.
                if (GameState.flagObjectMoving != null)
                {
                    if ((object)GameState.flagObjectMoving == (object)this || state == 1 || state == 2)
                    {
                        List<Tile> objectTiles = CommonHelper.getObjectTiles(this);
                        List<Tile> nearTiles = CommonHelper.getObjectTilesInRadius(this, 1);
                        if (nearTiles != null && nearTiles.Count > 0)
                        {
                            for (int i = 0; i < nearTiles.Count; i++)
                            {
                                Tile tile = nearTiles[i];
                                // GameState.buildingTiles is a marker pool indexed in step with
                                // nearTiles, so it must hold at least as many markers as there are
                                // near tiles.
                                ObjectPosition tileMarker = GameState.buildingTiles[i];
                                MapObject tileImage = null;
                                // && binds tighter than ||, so a tile turns red when it lies
                                // outside the footprint, cannot be built on and holds settled
                                // objects, or lies inside the footprint and cannot be built on, or
                                // lies inside the footprint with a location type other than the
                                // current level's.
                                if (!objectTiles.Contains(tile) && !tile.canBuild && tile.settledObject.Any()
                                    || (objectTiles.Contains(tile) && !tile.canBuild
                                        || objectTiles.Contains(tile) && tile.locationNum != baseObject.buildingInfo[buildingLevel].locationType))
                                {
                                    tileImage = IDrawableObjectCollection.getMapObjectFromImage("tile_red.png");
                                }
                                else
                                {
                                    tileImage = IDrawableObjectCollection.getMapObjectFromImage("tile_green.png");
                                }
                                // Markers are placed the same way the constructor places
                                // grid-bound objects, using the chosen tile image's offset.
                                tileMarker.position = new Vector3((float)tile.positionX, (float)tile.positionY);
                                tileMarker.pixelsPosition = IsometricHelper.tileFToPixelF(tileMarker.position);
                                tileMarker.pixelsPosition.x -= tileImage.offset.x;
                                tileMarker.pixelsPosition.y += tileImage.offset.y;
                                tileMarker.baseObject = tileImage;
                            }
                        }
                    }
                }

                if (baseObject != null)
                {
                    IList<Layer> stateLayers;
                    if (state == 6)
                    {
                        stateLayers = baseObject.upgradeLayers;
                    }
                    else if (state == 1)
                    {
                        stateLayers = baseObject.buildLayers;
                    }
                    else
                    {
                        stateLayers = baseObject.idleLayers;
                    }

                    // Regenerates when frames are missing or their game objects are gone. For type
                    // 1 it also regenerates when there are fewer frames than layers in the set its
                    // actionState and state select.
                    if (rmo == null || rmo.Count == 0 || rmo[0] == null || rmo[0].gameObject == null
                        || baseObject.getObjectType() == 1
                            && (actionState == 1 && rmo.Count < baseObject.layers.Count
                                || actionState != 1 && rmo.Count < stateLayers.Count))
                    {
                        regenRMO();
                    }

                    bool isInDestroyQueue = false;
                    // Linear scan of the city's destroy queue by id, repeated on every draw.
                    foreach (City.BuildingQueueElement element in GameState.currentCity.buildingDestroyQueue)
                    {
                        if (element.buildingId == id)
                        {
                            isInDestroyQueue = true;
                            break;
                        }
                    }

                    Color color;
                    // Objects being moved, marked for destroy or queued for destroy are drawn at
                    // 0.6 alpha.
                    if (isMoving || bParams.isDestroy || isInDestroyQueue)
                    {
                        color = new Color(1f, 1f, 1f, 0.6f);
                    }
                    else
                    {
                        color = new Color(1f, 1f, 1f, 1f);
                    }

                    if (baseObject.getObjectType() == 1)
                    {
                        // Type 1 also receives whether it is in action state 1 and its build
                        // state; other types pass true in that place.
                        baseObject.draw(rmo, pixelsPosition, startTime, 1f, color, invertedObject, false, actionState == 1, state);
                    }
                    else
                    {
                        baseObject.draw(rmo, pixelsPosition, startTime, 1f, color, invertedObject, false, true);
                    }
                }

                // The indicator is created lazily, once, for non-type-2 objects that have building
                // info and are neither excluded walls nor the clan hall. It is shown only when no
                // constructor is attached and the user's Levels setting is on.
                if (buildingIndicator == null
                    && !Array.Exists(excludeWallIndicators, s => s.Equals(baseObject.name))
                    && baseObject.getObjectType() != 2
                    && !baseObject.name.Equals("clanhall.bin")
                    && baseObject.buildingInfo != null)
                {
                    buildingIndicator = IndicatorCollection.addBuildingIndicator(this, 4);
                    if (constructor == null && GameState.currentUser.settings.Levels)
                    {
                        buildingIndicator.show();
                    }
                    else
                    {
                        buildingIndicator.hide();
                    }
                }

                // While a constructor is attached, it is shown and repositioned on every draw and
                // the building indicator is kept hidden.
                if (constructor != null)
                {
                    constructor.show();
                    constructor.updateForChangePosition();
                    if (buildingIndicator != null)
                    {
                        buildingIndicator.hide();
                    }
                }

                if (constructor == null && buildingIndicator != null)
                {
                    buildingIndicator.recalcPosition();
                }

                if (constructor == null && arrowIndicator != null)
                {
                    arrowIndicator.recalcPosition();
                }
            }
        }
        
		/// <summary>
		/// Inversion is not handled separately: draw already passes invertedObject to
		/// baseObject.draw.
		/// </summary>
		public void drawInverted()
		{
			draw();
		}

        public virtual void startMoving()
        {
            isMoving = true;
        }
		
        public virtual void stopMoving()
        {
            isMoving = false;
        }
	
		/// <summary>
		/// Hit test against each area, in order, under a lock on this object. Coords are converted
		/// into area-local space with y flipped. Example, not inverted: pixelsPosition (100,200),
		/// area left 10, top 20, right 50, bottom 60 and coords (120,170) give local (10,10), which
		/// CommonHelper.inRect checks against size (40,40). With no areas the result is false, and
		/// areas must not be null.
		/// </summary>
		public virtual bool isObjectOnCoords(Vector3 coords)
		{
				lock(this){
					bool flag = false;
					for (int i = 0; i < baseObject.areas.Count; i++) {
						Vector3 pos;
						if (invertedObject) {
							// When inverted, x is measured from the mirrored area, using its right
							// edge and the object width.
							pos = new Vector3(coords.x + baseObject.areas[i].right - pixelsPosition.x - baseObject.size.x, pixelsPosition.y - baseObject.areas[i].top - coords.y);
						} else {
							pos = new Vector3(coords.x - baseObject.areas[i].left - pixelsPosition.x, pixelsPosition.y - baseObject.areas[i].top - coords.y);
						}
						
						if (CommonHelper.inRect(new Vector3(baseObject.areas[i].right - baseObject.areas[i].left, baseObject.areas[i].bottom - baseObject.areas[i].top), pos)) {
							flag = true;
							break;
						}
					}

					if (flag) {
						return flag;
					}
				return flag;
			}
		}

		public virtual int InternalId {
			get {
				return internalId;
			}
		}
		
		/// <summary>
		/// Orders ascending by tempSortRank and breaks ties by GetHashCode. Distinct objects with
		/// equal rank and equal hash compare as 0, and a null argument throws on the field access.
		/// </summary>
		public int CompareTo(ObjectPosition obj)
		{			
			if(this.tempSortRank > obj.tempSortRank) {
				return 1;
			} else if(this.tempSortRank < obj.tempSortRank) {
				return -1;
			} else if(this.GetHashCode() > obj.GetHashCode()) {
				return 1;
			} else if(this.GetHashCode() < obj.GetHashCode()) {
				return -1;
			} else {
				return 0;
			}
		}
		
		/// <summary>
		/// Returns the nearest frame depth, or 2000 when there are no frames.
		/// </summary>
		public float getMinRFrameZPosition()
		{
			float minZPosition = 2000;
			if(rmo != null){
				foreach(RFrame rframe in rmo){
					if(rframe.Position.z < minZPosition){
						minZPosition = rframe.Position.z;
					}
				}
			}
			
			return minZPosition;
		}
		
        /// <summary>
        /// The scale is stored before it is applied, so frames created later by updateRMOFromLayer
        /// get it too.
        /// </summary>
        public void Scale(float scaleX, float scaleY)
        {
            scaleVector = new Vector3(scaleX, scaleY, 1);
            if (rmo != null)
            {
                foreach (RFrame rframe in rmo)
                {
                    rframe.Scale = scaleVector;
                }
            }
        }

		/// <summary>
		/// Average of the frames' world positions: frames at (0,0,0) and (10,4,-2) give (5,2,-1).
		/// With no frames it returns the zero vector instead of dividing by zero.
		/// </summary>
		public Vector3 getCenterOfAllRMO() {
			Vector3 result = new Vector3();
			if (rmo.Count == 0) {
				return result;
			}
			foreach (RFrame rframe in rmo) {
				result += rframe.transform.position;
			}
			result /= rmo.Count;
			return result;
		}
    }

    /// <summary>
    /// Same ordering as ObjectPosition.CompareTo, for APIs that take an IComparer.
    /// </summary>
    class ObjectPositionComparer : IComparer<ObjectPosition>
    {
    	public ObjectPositionComparer() {
    	}
        public int Compare(ObjectPosition x, ObjectPosition y)
        {
			if(x.tempSortRank > y.tempSortRank) {
				return 1;
			} else if(x.tempSortRank < y.tempSortRank) {
				return -1;
			} else if(x.GetHashCode() > y.GetHashCode()) {
				return 1;
			} else if(x.GetHashCode() < y.GetHashCode()) {
				return -1;
			} else {
				return 0;
			}
        }
    }
}
