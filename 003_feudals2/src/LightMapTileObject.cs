/*
 * Keeps a registry of map tile objects per scene index and object id, and pushes their images into
 * the scene image pool or removes them from it. For each object it also stores the set of sector
 * addresses that reference it. addRefference builds an object on its first reference, and later
 * calls only add sector addresses; delRefference and restoreRefference only change that set. The
 * StepDraw coroutine walks the registry, adds pooled images for referenced objects not yet in the
 * scene, and removes images of objects whose set has become empty. Clear empties both maps but
 * does not touch pooled images.
 */
using System;
using System.Linq;

using UnityEngine;

using C5;

using Com.synelix.proto;

using SynelixFeudals;
namespace feudals2
{
    public class LightMapTileObject
    {
        /// <summary>
        /// Outer key is the scene index into SceneNames, inner key the object id. The set's size
        /// serves as the reference count, so the same sector address added twice counts once.
        /// </summary>
        private static readonly IDictionary<int, IDictionary<int, HashSet<int>>> TileObjectsRefCounts = new HashDictionary<int, IDictionary<int, HashSet<int>>>();
        /// <summary>
        /// Same keys as TileObjectsRefCounts. Only Clear removes entries, so an object stays here
        /// after its last reference is gone.
        /// </summary>
        private static readonly IDictionary<int, IDictionary<int, LightMapTileObject>> TileObjects = new HashDictionary<int, IDictionary<int, LightMapTileObject>>();

        public static string[] SceneNames = { "BGI", "MPO", "MTO", "MBO", "MCO", "CLS", "ANM", "SHD", "CHP" };

		/// <summary>
		/// Z depth for layer images, indexed by SceneType: index 0 gives -1 and index 8 gives -350.
		/// </summary>
		private static float[] SceneZets = {-1F, -50F, -100F, -150F, -180F, -200F, -250F, -300F, -350F, -400F};

        /// <summary>
        /// Pre-creates the inner maps for every scene index so later code can index by SceneType
        /// directly; a SceneType outside 0..8 throws.
        /// </summary>
        static LightMapTileObject()
        {
            for (int i = 0; i < LightMapTileObject.SceneNames.Length; i++)
            {
                TileObjectsRefCounts.Add(i, new HashDictionary<int, HashSet<int>>());
                TileObjects.Add(i, new HashDictionary<int, LightMapTileObject>());
            }
        }

        /// <summary>
        /// Clears the inner maps instead of removing them, so indexing by scene still works
        /// afterwards.
        /// </summary>
        public static void Clear()
        {
            for (int i = 0; i < LightMapTileObject.SceneNames.Length; i++)
            {
                TileObjectsRefCounts[i].Clear();
                TileObjects[i].Clear();
            }
        }

		public static void addRefference(int SectorAddress, int SceneType, int x, int y, int id, int imageId, bool inverted, WorldMapCell c)
		{
			// The first reference to this id in this scene resolves the MapObject and builds the
			// tile object.
			if (!TileObjectsRefCounts[SceneType].Contains(id))
			{
				MapObject mo = null;
				string ImageName = null;
				string ImageName2 = MapProtocol.ImageNames[imageId];
				if (ImageName2 != null)
				{
					ImageName = CommonConstants.binAccociateDict.ContainsKey(ImageName2) ? CommonConstants.binAccociateDict[ImageName2] : null;
					if (!CommonConstants.binAccociateDict.ContainsKey(ImageName2))
			        {
				        Log.w(string.Format("Image name {0} not found in binAccociateDict", ImageName2));
			        }

					if (ImageName != null)
		            {
		                mo = IDrawableObjectCollection.getMapObject(ImageName);
		            }

					// Falls back to the raw image name plus ".png" when the bin lookup gives no
					// name or no object.
					if (mo == null)
					{
                        mo = IDrawableObjectCollection.getMapObjectFromImage(ImageName2 + ".png");
					}
				}
				LightMapTileObject LMTObject = null;
				if (mo != null)
				{
					LMTObject = new LightMapTileObject(SceneType, x, y, id, imageId, inverted, mo);
				}
				
				// Only objects with at least one layer are stored, so a failed id is retried on
				// its next reference. The cell is registered with ReusableMapIndicator only here,
				// on first creation.
				if (mo != null && LMTObject.layers != null)
				{
					TileObjectsRefCounts[SceneType].Add(id, new HashSet<int>());
					TileObjectsRefCounts[SceneType][id].Add(SectorAddress);
					TileObjects[SceneType].Add(id, LMTObject);

					if (!(c == null))
					{
						ReusableMapIndicator.RegisterRefference(c);
					}
				}
				else
				{
					Log.w(string.Format("LightMapTileObject.addRefference object id: {0} ImageName: {1} bin:{2} layers.Count = {3}", 
						id, ImageName2 != null ? ImageName2 : "null", ImageName != null ? ImageName : "null", (mo != null && LMTObject.layers != null) ? LMTObject.layers.Length : -1));
				}
			}
			else
			{
				// An existing object only gains the sector address, and the cell is not registered
				// again.
				TileObjectsRefCounts[SceneType][id].Add(SectorAddress);
			}
		}

		/// <summary>
		/// Removes only the sector address; the object and its images stay until StepDraw sees an
		/// empty set.
		/// </summary>
		public static void delRefference(int SectorAddress, int SceneType, int id, WorldMapCell cityCell)
		{
			if (!TileObjectsRefCounts[SceneType].Contains(id))
			{
				return;
			}

			TileObjectsRefCounts[SceneType][id].Remove(SectorAddress);
			// Indicator bookkeeping applies only to scene indices 3 and 4.
			if (SceneType == 4 || SceneType == 3)
			{	
				if (!(cityCell == null))
				{
					ReusableMapIndicator.UnregisterRefference(cityCell);
				}
			}
		}

		/// <summary>
		/// Mirror of delRefference; it does nothing for an id that was never created.
		/// </summary>
		public static void restoreRefference(int SectorAddress, int SceneType, int id, WorldMapCell cityCell)
		{
			if (!TileObjectsRefCounts[SceneType].Contains(id))
			{
				return;
			}

			TileObjectsRefCounts[SceneType][id].Add(SectorAddress);
			if (SceneType == 4 || SceneType == 3)
			{
				if (!(cityCell == null))
				{
					ReusableMapIndicator.RegisterRefference(cityCell);
				}
			}
		}
		
		private LightMapTileObject( int _SceneType, int _x, int _y, int _id, int _imageId, bool _inverted, MapObject mo)
		{
			SceneType = _SceneType;
			x = _x;
			y = _y;
			id = _id;
			imageId = _imageId;
			inverted = _inverted;

			// Idle layers come first and then the other layers; a layer's position in this list is
			// its index in rFrameIds.
			System.Collections.Generic.List<Layer> ll = new System.Collections.Generic.List<Layer>();
			if (mo.idleLayers != null && mo.idleLayers.Count > 0)
			{
				ll.AddRange(mo.idleLayers);
			}

			if (mo.layers != null && mo.layers.Count > 0)
			{
				ll.AddRange(mo.layers);
			}

			// With no layers all three arrays stay null, and addRefference then refuses to store
			// the object.
			if (ll.Count > 0)
			{
				rFrames = new RFrame[ll.Count];
				rFrameIds = new int[ll.Count];
				layers = ll.ToArray();
			}
			else
			{
				rFrames = null;
				rFrameIds = null;
				layers = null;
			}
		}

		public class StepDraw : SynelixFeudals.YieldInstruction
		{
			public StepDraw()
			{
				routine = stepDraw();
			}

			private System.Collections.IEnumerator stepDraw()
			{
				int added = 0;
				int activated = 0;
				int deactivated = 0;
				int errors = 0; 

				// Walks scene indices from last to first.
				for (int i = SceneNames.Length - 1; i >= 0; i--)
				{
					// Takes a snapshot of the keys, because the maps can change while the routine
					// is suspended at a yield.
					foreach (int id in TileObjects[i].Keys.ToArray())
					{
						// Stopping here loses nothing: addedToScene persists, so the next run
						// handles the remaining objects.
						if(FixedtimeDrawRoutines.NeedBreak())
						{
							yield break;
						}
					
						// The entry may have been cleared while the routine was suspended.
						if (!TileObjects[i].Contains(id))
						{
							continue;
						}

						LightMapTileObject LMTObject = TileObjects[i][id];
						int refCnt = TileObjectsRefCounts[i].Contains(id) ? TileObjectsRefCounts[i][id].Count: 0;
						if (!LMTObject.addedToScene && refCnt > 0)
						{
							MapObject mo = null;
							string objectName = null;
							string ImageName = MapProtocol.ImageNames[LMTObject.imageId];
							if (ImageName != null)
							{
								objectName = CommonConstants.binAccociateDict.ContainsKey(ImageName) ? CommonConstants.binAccociateDict[ImageName] : null;
								if (objectName != null)
								{
									mo = IDrawableObjectCollection.getMapObject(objectName);
								}

								if (mo == null)
								{
									mo = IDrawableObjectCollection.getMapObjectFromImage(ImageName + ".png");
								}
							}
							// The MapObject is resolved again because its size and offset are
							// needed to place the images.
							if (mo != null && LMTObject.layers != null)
							{
								// Tile coordinates are converted to pixels, then moved up by the
								// sprite height, left by offset.x and down by offset.y.
								Vector3 position = new Vector3((float)LMTObject.x, (float)LMTObject.y);
								Vector3 pixelsPosition = IsometricHelper.tileFToPixelF(position);
								pixelsPosition.y += -mo.size.y;
								pixelsPosition.x += -mo.offset.x;
								pixelsPosition.y += mo.offset.y;

								bool reallyAdded = true;
 								for (int j = 0; j < LMTObject.layers.Length; j++)
								{
									// Example: with SceneType 1 and id 42, layer 0 is named
									// "MPO42" and layer 1 "MPO42_1".
									string SceneName = j == 0 ? 
										string.Format("{0}{1}", SceneNames[LMTObject.SceneType], id) :
										string.Format("{0}{1}_{2}", SceneNames[LMTObject.SceneType], id, j);
									float sceneZet = SceneZets[LMTObject.SceneType];
									// Each layer places its first frame's image, offset by that
									// frame's position; the frame's y is subtracted.
									LMTObject.rFrameIds[j] = API.instance.Textures.AddToPoolOfSceneImage(SceneName, LMTObject.layers[j].frames[0].imageName, new Vector3(pixelsPosition.x + LMTObject.layers[j].frames[0].position.x,
																																pixelsPosition.y - LMTObject.layers[j].frames[0].position.y,
																																sceneZet));

                                  // A pool id below 1 counts as a failed add.
                                  if (LMTObject.rFrameIds[j] < 1)
                                  {
                                      reallyAdded = false;
                                      break;
                                  }
								}

                              // On failure every slot is removed and reset to -1, and the object
                              // stays unadded so a later pass retries it.
                              if (!reallyAdded)
                              {
                                  for (int j = 0; j < LMTObject.layers.Length; j++)
                                  {
                                      API.instance.Textures.RemoveFromPoolOfSceneImage(LMTObject.rFrameIds[j]);
                                      LMTObject.rFrameIds[j] = -1;
                                  }
                              }

                              LMTObject.addedToScene = reallyAdded;
                              if (reallyAdded)
                              {
                                  added++;
                              }
							}
							else
							{
								errors++;
							}
						}
						else if (refCnt < 1 && LMTObject.addedToScene && LMTObject.layers != null)
						{
							// Once no sector references the object, every pooled layer image is
							// removed and its id is reset.
							for (int j = 0; j < LMTObject.rFrameIds.Length; j++)
							{
								API.instance.Textures.RemoveFromPoolOfSceneImage(LMTObject.rFrameIds[j]);
								LMTObject.rFrameIds[j] = -1;
								LMTObject.addedToScene = false;
							}
							deactivated++;	
						}

						// Yields when the per-step budget is spent and resumes with the next id.
						if(!FixedtimeDrawRoutines.CanProcess())
						{
							yield return true;	
						}
					}	
				}

				if (added > 0 || activated > 0 || deactivated > 0 || errors > 0)
				{
					Log.w(string.Format("LightMapTileObject.draw added: {0}, activated: {1}, deactivated: {2} errors: {3}",
						added, activated, deactivated, errors));
				}

				yield break;
			}
		}

		/// <summary>
		/// Pool id per layer while the object is in the scene; -1 after removal.
		/// </summary>
		private readonly int[] rFrameIds;	
		private readonly RFrame[] rFrames;
		private readonly Layer[] layers;
		/// <summary>
		/// Set only after every layer was pooled successfully.
		/// </summary>
		private bool addedToScene;
		private readonly int x;
		private readonly int y;
		private readonly int id;
		private readonly int imageId;
		private readonly int SceneType;
		private readonly bool inverted;

		
    }
}
