/*
 * Keeps map objects grouped into draw layers keyed by z, and applies queued changes once per
 * frame. Other code queues z changes, deletions, additions and replacements; draw() applies them
 * in that order and re-sorts layer 1 when flagged. It then draws each layer's objects in ascending
 * z order. Adding a grid-bound building marks the tiles under it as blocked and registers the
 * object with GameState and the current city; removing an object clears its tile marks. Lookups
 * scan every layer while holding the viewports lock.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2 
{
	public class ObjectsCollection : IDrawableObject
	{
		/// <summary>
		/// The SortedDictionary makes draw() and every lookup visit layers in ascending z order.
		/// Within a layer, objects keep their insertion order until realyFullSort reorders layer 1.
		/// </summary>
		public readonly IDictionary<int, List<ObjectPosition>> viewports = new SortedDictionary<int, List<ObjectPosition>>();
		
		/// <summary>
		/// This flag is static, so every instance shares it. add() sets it, and draw() clears it
		/// after sorting layer 1; the constructor also resets it to false.
		/// </summary>
		private static bool needFullsort = false;
		
		/// <summary>
		/// objectsToDelete, objectsToAdd and objectsToReplace are queues. They are applied only
		/// inside draw(), so changes wait for the next frame.
		/// </summary>
		public List<ObjectPosition> objectsToDelete = null;
		public List<AddableMapObject> objectsToAdd = null;
		public List<ReplaceableMapObject> objectsToReplace = null;
		public IList<FlyingObjectPosition> flyingObjects = null;
		
		public List<AnimatedObjectPosition> characters = null;
		public List<AnimatedObjectPosition> charactersToAdd = null;
		public List<AnimatedObjectPosition> charactersToDelete = null;
		public ObjectPosition movingObjectPosition = null;
		
		/// <summary>
		/// addObjects drains objectsToAdd only while both flags are true. If either is false,
		/// queued items stay in place and are retried on a later draw().
		/// </summary>
		public volatile bool canAdd = true;
		public volatile bool canAddRoom = true;
		
		public ObjectsCollection() 
		{	
			// Layer 1 must always exist. getObjectOnCoords indexes viewports[1] directly, and
			// draw() sorts only this layer.
			viewports.Add(1, new List<ObjectPosition>());
			
			needFullsort = false;
			
			objectsToDelete = new List<ObjectPosition> ();
			objectsToAdd = new List<AddableMapObject> ();
			objectsToReplace = new List<ReplaceableMapObject> ();
			
			characters = new List<AnimatedObjectPosition> ();
			charactersToAdd = new List<AnimatedObjectPosition> ();
			charactersToDelete = new List<AnimatedObjectPosition> ();
			flyingObjects = new List<FlyingObjectPosition>();
		}
		
		public virtual bool NeedFullSort 
		{
			set
			{
				needFullsort = value;
			}
		}
		
		/// <summary>
		/// Creates the list for a new z layer on first use. Appending places the object last in its
		/// layer, so getObjectOnCoords, which scans from the end, finds it first.
		/// </summary>
		public virtual void addObjectToViewport(ObjectPosition obj)
		{
			lock(viewports)
			{
				if (!viewports.ContainsKey(obj.z))
				{
					viewports.Add(obj.z, new List<ObjectPosition>());
				}
				viewports[obj.z].Add(obj);
			}
		}	
		
		/// <summary>
		/// For a grid-bound building, walks tileSize.x by tileSize.y tiles starting at the rounded
		/// position. For example, position (10.4, 5.6) with size 2x2 covers tiles x 10..11 and y
		/// 6..7. Each tile found is marked blocked and unbuildable and records the object; null
		/// tiles outside the map are skipped. If the object has no locationNum, it takes the value
		/// from the first tile found.
		/// </summary>
		public virtual void addObjectPosition(ObjectPosition obj)
		{
			// проверяем нужно ли закрасить тайлы под объектом
			if (obj.isBindedToGrid && obj.baseObject.getObjectType() == MapObjectType.BUILDING)
			{
				for (int i = 0; i < obj.baseObject.tileSize.x; i++)
				{
					for (int j = 0; j < obj.baseObject.tileSize.y; j++)
					{
						Tile tile = VisibleMap.getTile((int)Math.Round(obj.position.x) + i, (int)Math.Round(obj.position.y) + j);
						if (tile != null)
						{
							tile.blocked = true;
							tile.canBuild = false;
							tile.settledObject.Add(obj);
							if(obj.locationNum == null)
							{
								obj.locationNum = tile.locationNum;
							}
						}
					}
				}
			}
			
			addObjectToViewport(obj);	
			
			GameState.addObject (obj);
		}
		
		/// <summary>
		/// Passes cityBuildingId 0 and objPosType 1, so a grid-bound building added this way is
		/// also registered as a city building.
		/// </summary>
		public virtual ObjectPosition add(MapObject tobject, Vector3 pos, int z, bool bindedToGrid, bool startingObject, int state, long createTime, int level) 
		{
			ObjectPosition objectPosition = add(tobject, pos, z, bindedToGrid, startingObject, state, createTime, level, 0, 1);
			
			return objectPosition;
		}
		/// <summary>
		/// Sets forceGridRebuild and needFullsort so the next frame rebuilds the grid and re-sorts
		/// layer 1. objPosType 2 adds the object to roomsOP. objPosType 1 with a grid-bound
		/// building adds it to the city's buildings. buildingInfo is indexed by level, so level
		/// must be a valid key for the base object.
		/// </summary>
		public virtual ObjectPosition add(MapObject tobject, Vector3 pos, int z, bool bindedToGrid, bool startingObject, int state, long createTime, int level, int cityBuildingId, int objPosType) 
		{
			GameState.forceGridRebuild = true;
			
			ObjectPosition obj = new ObjectPosition(tobject, pos, z, bindedToGrid, startingObject, true);
			obj.id = cityBuildingId;
			obj.state = state;
			obj.createTime = createTime;
			obj.buildingLevel = level;
			
			addObjectPosition(obj);
			
			if(objPosType == 2)
			{
				GameState.roomsOP.Add(obj);
			}
			
			// добавление к зданиям юзера
			if (bindedToGrid && tobject.getObjectType() == MapObjectType.BUILDING
			    && objPosType == 1) 
			{
				// Buildings of type 7 are added to the city only when their binName at this level
				// matches one of the two listed names. Unlike other types, they skip
				// updateUniqueBuildingForCity.
				if(obj.baseObject.type == 7)
				{
					if(obj.baseObject.buildingInfo[obj.buildingLevel].binName.Equals("wallZeroOne")
					   || obj.baseObject.buildingInfo[obj.buildingLevel].binName.Equals("walldestroyedZeroOne"))
					{
						GameState.currentCity.buildings.Add(obj);
					}
				}
				else
				{
					GameState.currentCity.buildings.Add(obj);
					
					CommonHelper.updateUniqueBuildingForCity();
				}
	        }
			needFullsort = true;
			
			return obj;
		}
		/// <summary>
		/// Removes the object from its old layer if that layer exists, updates z, then appends the
		/// object to the end of the new layer.
		/// </summary>
		public virtual void changeZtoObject(ObjectPosition position, int newZ)
		{
			lock(viewports)
			{
				if(viewports.ContainsKey(position.z))
				{
					viewports[position.z].Remove(position);
				}
			}
			position.z = newZ;
			addObjectToViewport(position);
		}
		
		/// <summary>
		/// Holds one pending z change until the next draw() applies it.
		/// </summary>
		private class ObjectPositionWithNewZ
		{
			internal ObjectPosition position;
			
			internal int newZ;
		}
		
		private List<ObjectPositionWithNewZ> objectPositionWithNewZs = new List<ObjectPositionWithNewZ>();
		
		/// <summary>
		/// Only queues the change. The queue is applied at the start of the next draw(), before any
		/// layer is iterated, so layer lists are not altered mid-frame by this path.
		/// </summary>
		public virtual void changeZtoObjectAsync(ObjectPosition position, int newZ)
		{
			ObjectPositionWithNewZ op = new ObjectPositionWithNewZ();
			
			op.position = position;
			
			op.newZ = newZ;

			lock(objectPositionWithNewZs)
			{
				objectPositionWithNewZs.Add(op);
			}
		}
		
		/// <summary>
		/// Copies and clears the queue under its own lock, then applies the changes outside it.
		/// Requests queued while changes are being applied wait for the following frame.
		/// </summary>
		private void changeZtoObjectAsyncExecute()
		{
			object[] positions;
			
			lock(objectPositionWithNewZs)
			{
				positions = objectPositionWithNewZs.ToArray();
				objectPositionWithNewZs.Clear();
			}
			
			if(positions.Length > 0)
			{
				foreach(System.Object posObj in positions)
				{
					ObjectPositionWithNewZ pos = (ObjectPositionWithNewZ) posObj;
					changeZtoObject(pos.position, pos.newZ);
				}
			}
		}
		
		/// <summary>
		/// Uses state 0, the current server time and level 1.
		/// </summary>
		public virtual ObjectPosition add(MapObject @object, Vector3 pos, int z, bool bindedToGrid, bool startingObject)
		{
			return add(@object, pos, z, bindedToGrid, startingObject, 0, ServerTimer.getCurrentServerTime(), 1);
		}
		
		public virtual ObjectPosition add(MapObject @object, Vector3 pos, int z, bool bindedToGrid, bool startingObject, int state)
		{
			return add(@object, pos, z, bindedToGrid, startingObject, state, ServerTimer.getCurrentServerTime(), 1);
		}
		
		/// <summary>
		/// An object not bound to the grid simply takes the pixel values as its position. A
		/// grid-bound object is converted to tile coordinates, rounded, range-checked and converted
		/// back to pixels, so it snaps onto a tile.
		/// </summary>
		public virtual void changeObjectPixelsPosition(ObjectPosition @object, float newPixelsPositionX, float newPixelsPositionY)
		{
			// Проверяем не привяана ли башня к сетке. Если нет устанавливаем position как newPosition.
			if (!@object.isBindedToGrid)
			{
				@object.position.x = newPixelsPositionX;
				@object.position.y = newPixelsPositionY;
			}
			else
			{
				// Перед перемещенем объекта гонм сетки, это повлияет на то, как двигается карта.
				GameState.forceGridRebuild = true;

				// Сохраняем старые координаты объекта, в случае если мы выйдем за границы зоны - вернем объект на прежнее место.
				float oldPositionX = @object.position.x;
				float oldPositionY = @object.position.y;

				// Если объект инвертированный, то при пересчете в тайловые координаты нужно вычесть его длину
				if (@object.invertedObject)
				{
					// Пересчитываем пиксельные координаты в тайловые.
					IsometricHelper.pixelToTileF(newPixelsPositionX - @object.baseObject.offset.x + @object.baseObject.size.x, newPixelsPositionY - @object.baseObject.offset.y, ref @object.position);
				}
				else
				{
					// Пересчитываем пиксельные координаты в тайловые.
					IsometricHelper.pixelToTileF(newPixelsPositionX + @object.baseObject.offset.x, newPixelsPositionY - @object.baseObject.offset.y, ref @object.position);
				}
				
				// Округяем тайловые координаты до целых значений
				@object.position.x = (int)System.Math.Round(@object.position.x);
				// An out-of-map result is clamped only when the old position had both coordinates
				// negative. Otherwise the old position is restored and the method returns with
				// pixelsPosition unchanged. Example on a 50x50 map: old (10,10) and new (52,3) is
				// rejected. Old (-1,-1) and new (-3,60) becomes (0,49).
				@object.position.y = (int)System.Math.Round(@object.position.y);

				// Проверяем находятся ли полученные кординаты в пределах видимости карты.
				if (@object.position.x < 0 || @object.position.y < 0 || @object.position.x >= VisibleMap.mapTileSize.x || @object.position.y >= VisibleMap.mapTileSize.y)
				{
					// проверяем не выходят ли оба значения координат за пределы карты
					if (oldPositionX < 0 && oldPositionY < 0)
					{
						if (@object.position.x < 0)
						{
							@object.position.x = 0;
						}
						else if (@object.position.x >= VisibleMap.mapTileSize.x)
						{
							@object.position.x = VisibleMap.mapTileSize.x - 1;
						}

						if (@object.position.y < 0)
						{
							@object.position.y = 0;
						}
						else if (@object.position.y >= VisibleMap.mapTileSize.y)
						{
							@object.position.y = VisibleMap.mapTileSize.y - 1;
						}
					}
					else
                    {
                        // вернем координаты на место
						@object.position.x = oldPositionX;
						@object.position.y = oldPositionY;

						return;
					}
				}

				// пересчитываем новые пиксельные координаты
				Vector3 newCoords = IsometricHelper.tileFToPixelF(@object.position);
				if (@object.invertedObject)
				{
					newPixelsPositionX = newCoords.x + @object.baseObject.offset.x - @object.baseObject.size.x;
					newPixelsPositionY = newCoords.y + @object.baseObject.offset.y;
				}
				else
				{
					newPixelsPositionX = newCoords.x - @object.baseObject.offset.x;
					newPixelsPositionY = newCoords.y + @object.baseObject.offset.y;
				}
			}
			
			// записываем в обьект новые пиксельные значения			
			@object.pixelsPosition.x = newPixelsPositionX;
			@object.pixelsPosition.y = newPixelsPositionY;
        }
        
        /// <summary>
        /// The base rank uses d = x + y and rank = (d + 1) * d + x, truncated to int. For position
        /// (2,3), d is 5 and the rank is 6*5+2 = 32. Next, every pair is compared with cmpObjects,
        /// and each result of 1 or -1 adds 20000 to one object's rank, so ranks can gain several
        /// increments. This costs O(n²) comparisons.
        /// </summary>
        public virtual void realyFullSort(List<ObjectPosition> sortedObjects)
		{
			foreach (ObjectPosition obj in sortedObjects)
			{				
				float d = obj.position.x + obj.position.y;
				
				int sortRank = (int)(((d + 1) * d + obj.position.x));
				
				obj.tempSortRank = sortRank;
			}
			
			for(int i = 0; i < sortedObjects.Count - 1; i++)
			{
				for(int j = i + 1; j < sortedObjects.Count; j++)
				{
					int cmp = IsometricHelper.cmpObjects(sortedObjects[i], sortedObjects[j]);
					
					if(cmp == 1)
					{
						sortedObjects[j].tempSortRank += 20000;	
					}	
					else if(cmp == -1)
					{
						sortedObjects[i].tempSortRank += 20000;		
					}
				}
			}
			
			// сортируем
			for(int i = 0; i < sortedObjects.Count - 1; i++)
			{
				for(int j = i + 1; j < sortedObjects.Count; j++)
				{
					ObjectPosition obj1 = sortedObjects[i];
					ObjectPosition obj2 = sortedObjects[j];
					
					if(obj1.tempSortRank < obj2.tempSortRank || (obj1.tempSortRank == obj2.tempSortRank && obj1.GetHashCode() < obj2.GetHashCode()))
					{						
						sortedObjects[j] = obj1;
						sortedObjects[i] = obj2;
					}
				}
			}
			
			// sortRank becomes the list index, so the highest rank gets 0. recalcRFramesZPosition
			// runs after sortRank is set, so it sees the new value.
			int k = 0;
			foreach (ObjectPosition obj in sortedObjects)
			{
				obj.sortRank = k;
				
				k++;
				
				obj.recalcRFramesZPosition();
			}
		}

		/// <summary>
		/// Queues every non-null object for deletion on the next draw(), except those whose base
		/// name starts with "water_scope_". Objects stay visible until that frame.
		/// </summary>
		public void clearCollection()
		{
			if (viewports.Values.Count < 1)
			{
				return;
			}

			List<ObjectPosition> tempList = new List<ObjectPosition>();

			lock (viewports)
			{
				foreach (List<ObjectPosition> list in viewports.Values)
				{
                    if (list == null) { continue; }
                    if (list.Count < 1) { continue; }
                    foreach (ObjectPosition objPosition in list)
                    {
                        if(objPosition == null) { continue; }
						if (objPosition.baseObject.name.StartsWith("water_scope_", StringComparison.Ordinal))
						{
							// water shouldn't be deleted
							continue;
						}

						tempList.Add(objPosition);
                    }
				}
			}

			if (tempList.Count > 0)
			{
				objectsToDelete.AddRange(tempList);
			}
		}

		/// <summary>
		/// Calls hide() on every object but leaves all of them in their layers.
		/// </summary>
		public void hideCollection()
		{
			if (viewports.Values.Count < 1)
			{
				return;
			}

			lock (viewports)
			{
				foreach (List<ObjectPosition> list in viewports.Values)
				{
                    if (list == null) { continue; }
                    if (list.Count < 1) { continue; }
                    foreach (ObjectPosition objPosition in list)
                    {
						objPosition.hide();
                    }
				}
			}
		}
		
		/// <summary>
		/// removeObject indexes viewports by obj.z, so every queued item must sit in a layer that
		/// exists. Characters are also removed from the characters list, but GameState.removeObject
		/// is called only for objectsToDelete.
		/// </summary>
		private void clearObjects()
		{
			if (objectsToDelete != null && objectsToDelete.Count > 0)
			{
				GameState.forceGridRebuild = true;

				foreach (ObjectPosition obj in objectsToDelete)
				{
					GameState.removeObject(obj);
					removeObject(obj);
				}

				objectsToDelete.Clear();
			}
			if (charactersToDelete != null && charactersToDelete.Count > 0)
			{
				GameState.forceGridRebuild = true;
				foreach (AnimatedObjectPosition obj in charactersToDelete)
				{
					characters.Remove(obj);
					removeObject(obj);
				}
				charactersToDelete.Clear();
			}
		}
		
		private void addObjects()
		{
			// добавляем только когда не происходит изменений в viewport
			if (objectsToAdd != null && objectsToAdd.Count > 0 && canAdd && canAddRoom)
			{
				// Добавляем объекты, которые ждут своего часа в пул.
				object[] ar = objectsToAdd.ToArray();
				objectsToAdd.Clear();
				foreach (System.Object objectToAdd in ar)
				{
					AddableMapObject obj = (AddableMapObject)objectToAdd;
					ObjectPosition op = add(obj.baseObject, obj.position, obj.z, obj.bindedToGrid, obj.startingObj
					                                       , obj.state, ServerTimer.getCurrentServerTime(), obj.level
					                                       , obj.cityBuildingId, obj.objPosType);
					
					op.bParams = obj.bParams;
				}
			}
			
			// Queued characters join only the characters list, not any layer.
			if (charactersToAdd != null && charactersToAdd.Count > 0)
			{
				foreach (AnimatedObjectPosition character in charactersToAdd)
				{
					characters.Add(character);	
				}
				charactersToAdd.Clear();
			}
		}
		
		/// <summary>
		/// For each queued item, lifts the object, swaps in the new base object, recomputes pixel
		/// position from the tile position with the new base's offsets, and lands it again. The
		/// swap happens between landingMapObjectUp and landingMapObjectDown.
		/// </summary>
		private void replaceObjects()
		{
			if (objectsToReplace != null && objectsToReplace.Count > 0)
			{
				GameState.forceGridRebuild = true;
				
				foreach (ReplaceableMapObject replacener in objectsToReplace)
				{
					CommonHelper.landingMapObjectUp(replacener.obj);
					
					replacener.obj.baseObject = replacener.baseObject;
					replacener.obj.pixelsPosition = IsometricHelper.tileFToPixelF(replacener.obj.position);
					replacener.obj.pixelsPosition.x -= replacener.baseObject.offset.x;
					replacener.obj.pixelsPosition.y += replacener.baseObject.offset.y;
					
					CommonHelper.landingMapObjectDown(replacener.obj);
				}
	
				objectsToReplace.Clear();
			}
		}
		
		public virtual void drawInverted()
		{
			draw();
		}
		
		/// <summary>
		/// Pending changes are applied before the layer loop begins, in this order: z changes,
		/// deletions, additions, replacements.
		/// </summary>
		public virtual void draw()
		{
            changeZtoObjectAsyncExecute();
			
			clearObjects();

			addObjects();
			replaceObjects();

			lock (viewports)
			{
				foreach (KeyValuePair<int, List<ObjectPosition>> viewPort in viewports)
				{
					if (viewPort.Key == 1 && needFullsort)
					{
						realyFullSort(viewPort.Value);
						needFullsort = false;
					}

					foreach (ObjectPosition aObject in viewPort.Value)
					{
						aObject.draw();
					}

					// GameState.buildingTiles is drawn inside the layer loop, after each layer's
					// objects, so it is drawn once per layer.
					foreach (ObjectPosition buildingTile in GameState.buildingTiles)
					{
						buildingTile.draw();
					}

				}

			}
		}
		
		/// <summary>
		/// For every object not on layer 4, each of its tiles is reset to unblocked and buildable.
		/// This holds even when other objects are still recorded in settledObject.
		/// </summary>
		public void removeObject(ObjectPosition obj)
		{
			lock (viewports)
			{
				viewports[obj.z].Remove(obj);
			}

			List<Tile> tiles = CommonHelper.getObjectTiles(obj);
			if(tiles != null && tiles.Count > 0)
			{
				foreach(Tile tl in tiles)
				{
					if(tl.settledObject.Contains(obj))
					{
						tl.settledObject.Remove(obj);
					}
					
					if(obj.z != 4)
					{
						tl.Blocked = false;
						tl.CanBuild = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Searches only when the fog mode is neither 3 nor 4. Mode 3 is also allowed when
		/// fogObjectPosition's exact runtime type is ObjectPosition, excluding subclasses. Only
		/// layer 1 is searched, and null is returned otherwise.
		/// </summary>
		public virtual ObjectPosition getObjectOnCoords(Vector3 coords)
		{
			if ((GameState.gameFogMode != 3 
			     && GameState.gameFogMode != 4) 
			    || (GameState.gameFogMode == 3 
			    && GameState.fogObjectPosition.GetType().Equals(typeof(ObjectPosition))))
			{
				lock (viewports)
                {
					List<ObjectPosition> vp = viewports[1]; 
	                // проходимся с конца, т.к. более поздние объекты отрисовываются выше (и перекрывают ганиц. объекты), если нашли один выходим
					for (int i = vp.Count - 1; i >= 0; i--)
					{
						ObjectPosition obj = vp[i];
	                        // проверяем на вхождение в полигон или прямоугольник пикселных границ
	                    if (obj.isObjectOnCoords(coords))
						{
							return obj;
						}
					}
                }
			}
	        
	        return null;
		}
		
		/// <summary>
		/// Returns the first match, checking lower z layers first; duplicate ids beyond it are not
		/// reached.
		/// </summary>
		public virtual ObjectPosition getObjectById(int id)
		{
			lock (viewports)
			{
				foreach (KeyValuePair<int, List<ObjectPosition>> viewport in viewports)
				{
					foreach (ObjectPosition obj in viewport.Value)
					{
						if (obj.id == id)
						{
							return obj;
						}
					}
				}
			}
			
			return null;
		}
		
		
		/// <summary>
		/// new Vector3(x, y) has z set to 0, and Vector3.Equals compares components exactly. A
		/// match therefore needs identical x and y and a stored z of 0.
		/// </summary>
		public virtual ObjectPosition getObjectByCoords(Vector3 coords)
		{
			lock (viewports)
			{
				foreach (KeyValuePair<int, List<ObjectPosition>> viewport in viewports)
				{
					foreach (ObjectPosition obj in viewport.Value)
					{
						if (obj.position.Equals(new Vector3(coords.x, coords.y)))
						{
							return obj;
						}
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Same exact comparison as getObjectByCoords, but collects every match across all layers.
		/// </summary>
		public virtual List<ObjectPosition> getObjectsByCoords(Vector3 coords)
		{
			List<ObjectPosition> ops = new List<ObjectPosition>();
			
			lock (viewports)
			{
				foreach (KeyValuePair<int, List<ObjectPosition>> viewport in viewports)
				{
					foreach (ObjectPosition obj in viewport.Value)
					{
						if (obj.position.Equals(new Vector3(coords.x, coords.y)))
						{
							ops.Add(obj);
						}
					}
				}
			}
			
			return ops;
		}
		
		/// <summary>
		/// Flying objects are searched first, outside the viewports lock, so a flying object wins
		/// over a layer object with the same name.
		/// </summary>
		public virtual ObjectPosition getObjectByName(string objectName)
		{
			foreach (FlyingObjectPosition t in flyingObjects)
			{
				if (t.baseObject.name.Equals(objectName))
				{
					return t;
				}
			}
			
			lock (viewports)
			{
				foreach (KeyValuePair<int, List<ObjectPosition>> viewport in viewports)
				{
					foreach (ObjectPosition obj in viewport.Value)
					{
						if (obj.baseObject.name.Equals(objectName))
						{
							return obj;
						}
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Stops the previous moving object before starting the new one. Assigning null only stops
		/// the current one.
		/// </summary>
		public virtual ObjectPosition MovingPosition
		{
			set
			{
				if(movingObjectPosition != null)
				{
					movingObjectPosition.stopMoving();
				}
				
				movingObjectPosition = value; 
				if(movingObjectPosition != null)
				{
					movingObjectPosition.startMoving();
				}
			}
		}
		
		public virtual ObjectPosition getObjectByTypeOfUnit(TroopInfo troop)
		{
			lock (viewports)
			{
				foreach (KeyValuePair<int, List<ObjectPosition>> viewport in viewports)
				{
					foreach (ObjectPosition obj in viewport.Value)
					{
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// The Contains check keeps an object out of the result twice if it appears in more than
		/// one layer.
		/// </summary>
		public virtual List<ObjectPosition> getAllObjectsByType(int type)
		{
			List<ObjectPosition> retList = new List<ObjectPosition>();
			lock (viewports)
			{
				foreach (KeyValuePair<int, List<ObjectPosition>> viewport in viewports)
				{
					foreach (ObjectPosition obj in viewport.Value)
					{
						if(obj.baseObject.type == type && !retList.Contains(obj))
						{
							retList.Add(obj);
						}
					}
				}
			}
			return retList;
		}
		
		public virtual ObjectPosition getObjectPositionByType(int type)
		{
			lock (viewports)
			{
				foreach (KeyValuePair<int, List<ObjectPosition>> viewport in viewports)
				{
					foreach (ObjectPosition obj in viewport.Value)
					{
						if(obj.baseObject.type == type)
						{
							return obj;
						}
					}
				}
			}
			return null; 
		}
		
		/// <summary>
		/// Locks objectsToAdd itself and removes only the first queued entry whose base name
		/// matches.
		/// </summary>
		public void removeAddableMapObjectFromQueue(string objectName)
		{
			lock (objectsToAdd)
			{
				AddableMapObject obj = null;
				foreach (AddableMapObject item in objectsToAdd)
				{
					if(item.baseObject.name.Equals(objectName))
					{
						obj = item;
						break;
					}
				}
				if(obj != null)
				{
					objectsToAdd.Remove(obj);
				}
			}
		}
		
		/// <summary>
		/// Deletion is deferred until the next draw() calls clearObjects.
		/// </summary>
		public virtual void remove(ObjectPosition @object)
		{
			objectsToDelete.Add(@object);
		}
		public virtual void addObjectToAddableObjects(AddableMapObject @object)
		{
			objectsToAdd.Add(@object);
		}
		public virtual void addObjectToReplaceableObjects(ReplaceableMapObject @object)
		{
			objectsToReplace.Add(@object);
		}
	}
}
