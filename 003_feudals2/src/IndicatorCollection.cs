/*
 * Keeps static lists of three kinds of marker built from UI prefabs: building badges, world-map
 * city labels and helper arrows. Each add method clones a named prefab, wraps it, registers the
 * wrapper in its list and runs a first update. The bulk show, hide, update and remove methods then
 * walk those lists. Arrows also carry back-links in their ObjectPosition and in
 * GameState.objectArrows, which removal clears before destroying the GameObject. Building badges
 * and arrows appear only after a one-frame coroutine delay on API.mainThread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace feudals2
{
	public static class IndicatorCollection
	{
		/// <summary>
		/// Filled only by addBuildingIndicator; entries leave it only through
		/// removeAllBuildingIndicators, which destroys them all and then clears the list.
		/// </summary>
		public static List<BuildingIndicator> buildingIndicators = new List<BuildingIndicator>();

		public static List<MapIndicator> mapIndicators = new List<MapIndicator>();

		public static List<ArrowIndicator> arrowIndicators = new List<ArrowIndicator>();

		/// <summary>
		/// isVisible starts false, so the update call here returns at once. The badge's children
		/// are only set up when show or showImmediately runs later.
		/// </summary>
		public static BuildingIndicator addBuildingIndicator(ObjectPosition building, int connectedPosition)
		{
			GameObject namedGO = ControlCollection.getInstance().getNamedGO("BuildingIndicator");
			GameObject gameObject = UnityEngine.Object.Instantiate(namedGO) as GameObject;
			NGUITools.SetActive(gameObject, true);
			BuildingIndicator buildingIndicator = new BuildingIndicator(building, gameObject, connectedPosition);
			buildingIndicator.update();
			buildingIndicators.Add(buildingIndicator);
			return buildingIndicator;
		}

		/// <summary>
		/// Arrow that follows an object. The new indicator's isVisible starts true, so the first
		/// update shows or hides the prefab based on the position's baseObject and visible flag.
		/// </summary>
		public static ArrowIndicator addArrowIndicator(ObjectPosition position, int arrowType)
		{
			GameObject namedGO = ControlCollection.getInstance().getNamedGO("ArrowAssistance");
			GameObject gameObject = UnityEngine.Object.Instantiate(namedGO) as GameObject;
			NGUITools.SetActive(gameObject, true);
			ArrowIndicator arrowIndicator = new ArrowIndicator(position, gameObject, arrowType);
			arrowIndicator.update();
			arrowIndicators.Add(arrowIndicator);
			// Dictionary.Add throws on a duplicate key, so any earlier entry for this position is
			// dropped first. This leaves one map entry per position.
			if (GameState.objectArrows.ContainsKey(position))
			{
				GameState.objectArrows.Remove(position);
			}
			GameState.objectArrows.Add(position, arrowIndicator);
			position.arrowIndicator = arrowIndicator;
			arrowIndicator.show();
			return arrowIndicator;
		}

		/// <summary>
		/// Arrow fixed to a map tile instead of an object. The prefab's ConnectToObject is disabled
		/// and the position is set directly from the tile coordinates. This arrow is never put into
		/// GameState.objectArrows.
		/// </summary>
		public static ArrowIndicator addArrowIndicator(Point tile, int arrowType)
		{
			GameObject mapIndicatorsPanel = ReusableMapIndicator.getMapIndicatorsPanel();
			GameObject namedGO = ControlCollection.getInstance().getNamedGO("ArrowAssistance");
			GameObject gameObject = UnityEngine.Object.Instantiate(namedGO) as GameObject;
			ConnectToObject component = gameObject.GetComponent<ConnectToObject>();
			component.enabled = false;
			NGUITools.SetActive(gameObject, true);
			NGUITools.AddChildWithoutInstantiating(mapIndicatorsPanel, gameObject);
			// For tile (12, 7) the name becomes "AI12x7".
			gameObject.name = "AI" + tile.x + "x" + tile.y;
			Vector3 vector = IsometricHelper.tileToPixelF(new Vector3((float)tile.x, (float)tile.y));
			vector.z = -0.5f;
			gameObject.transform.localPosition = vector;
			ObjectPosition objectPosition = new ObjectPosition();
			objectPosition.visible = true;
			objectPosition.baseObject = IDrawableObjectCollection.getMapObjectFromImage("1x1_alfa.png");
			ArrowIndicator arrowIndicator = new ArrowIndicator(objectPosition, gameObject, arrowType);
			arrowIndicators.Add(arrowIndicator);
			objectPosition.arrowIndicator = arrowIndicator;
			arrowIndicator.show();
			return arrowIndicator;
		}

		/// <summary>
		/// Shows nothing while the user's Levels setting is off. Each show waits one frame and then
		/// runs showImmediately, which marks the badge visible and refreshes it.
		/// </summary>
		public static void showAndUpdateAllBuildingIndicators()
		{
			if (GameState.currentUser.settings.Levels)
			{
				foreach (BuildingIndicator buildingIndicator in buildingIndicators)
				{
					buildingIndicator.show();
				}
			}
		}

		/// <summary>
		/// Gated by the same Levels setting, and hidden badges are skipped.
		/// </summary>
		public static void updateAllBuildingIndicators()
		{
			if (GameState.currentUser.settings.Levels)
			{
				foreach (BuildingIndicator buildingIndicator in buildingIndicators)
				{
					if (buildingIndicator.isVisible)
					{
						buildingIndicator.update();
					}
				}
			}
		}

		/// <summary>
		/// Needs no setting check here, because MapIndicator.show checks the MapIndicators setting
		/// itself.
		/// </summary>
		public static void showAndUpdateAllMapIndicators()
		{
			foreach (MapIndicator mapIndicator in mapIndicators)
			{
				mapIndicator.show();
			}
		}

		public static void showAndUpdateAllArrowIndicators()
		{
			foreach (ArrowIndicator arrowIndicator in arrowIndicators)
			{
				arrowIndicator.show();
			}
		}

		/// <summary>
		/// Runs regardless of the Levels setting; hide also clears each badge's isVisible, so later
		/// updates skip it.
		/// </summary>
		public static void hideAllBuildingIndicators()
		{
			foreach (BuildingIndicator buildingIndicator in buildingIndicators)
			{
				buildingIndicator.hide();
			}
		}

		public static void hideAllArrowIndicators()
		{
			foreach (ArrowIndicator arrowIndicator in arrowIndicators)
			{
				arrowIndicator.hide();
			}
		}

		/// <summary>
		/// The list is cleared only after the loop, because changing a List during foreach throws
		/// InvalidOperationException.
		/// </summary>
		public static void removeAllBuildingIndicators()
		{
			foreach (BuildingIndicator buildingIndicator in buildingIndicators)
			{
				buildingIndicator.destroy();
			}
			buildingIndicators.Clear();
		}

		/// <summary>
		/// Unhooks each arrow from its ObjectPosition and from GameState.objectArrows before
		/// destroying it, so no back-link points at a destroyed control.
		/// </summary>
		public static void removeAllArrowIndicators()
		{
			foreach (ArrowIndicator arrowIndicator in arrowIndicators)
			{
				if (arrowIndicator.position != null)
				{
					arrowIndicator.position.arrowIndicator = null;
					if (GameState.objectArrows.ContainsKey(arrowIndicator.position))
					{
						GameState.objectArrows.Remove(arrowIndicator.position);
					}
				}
				arrowIndicator.destroy();
			}
			arrowIndicators.Clear();
		}

		/// <summary>
		/// Does the same unhooking as removeAllArrowIndicators for one arrow. An arrow missing from
		/// the list is ignored by List.Remove; a null argument throws NullReferenceException at the
		/// first position access.
		/// </summary>
		public static void deleteArrowIndicator(ArrowIndicator ai)
		{
			if (ai.position != null)
			{
				ai.position.arrowIndicator = null;
				if (GameState.objectArrows.ContainsKey(ai.position))
				{
					GameState.objectArrows.Remove(ai.position);
				}
			}
			arrowIndicators.Remove(ai);
			ai.destroy();
		}

		public static void hideAllMapIndicators()
		{
			foreach (MapIndicator mapIndicator in mapIndicators)
			{
				mapIndicator.hide();
			}
		}

		/// <summary>
		/// Refreshes the badge of every building with queued construction. Each queued locationId
		/// must resolve to a building whose buildingIndicator is set, or a NullReferenceException
		/// is thrown.
		/// </summary>
		public static void updateBuildingIndicatorsFromQueue()
		{
			foreach (City.BuildingQueueElement buildingQueueElement in GameState.currentCity.buildingQueue)
			{
				GameState.currentCity.getBuildingByBuildingLocation(buildingQueueElement.locationId).buildingIndicator.update();
			}
		}

		/// <summary>
		/// Hides, unregisters, then destroys the GameObject.
		/// </summary>
		public static void removeMapIndicator(MapIndicator mi)
		{
			mi.hide();
			mapIndicators.Remove(mi);
			mi.remove();
		}

		/// <summary>
		/// Any exception from the constructor or the first update is logged and null is returned,
		/// so callers must check for null. The indicator is listed only if both steps succeed.
		/// </summary>
		public static MapIndicator addMapIndicator(string name, int relation, int state, int cityId, int userId, int objectType, int clanId, int buildingType, bool online)
		{
			try
			{
				MapIndicator mapIndicator = new MapIndicator(name, relation, state, cityId, userId, objectType, clanId, buildingType, online);
				mapIndicator.update();
				mapIndicators.Add(mapIndicator);
				return mapIndicator;
			}
			catch (Exception e)
			{
				Log.e("IndicatorCollection", "addMapIndicator", e);
				return null;
			}
		}

		/// <summary>
		/// Badge over a city building, tied to that building's ObjectPosition. update works out
		/// from city state which child widgets the prefab shows.
		/// </summary>
		public class BuildingIndicator
		{
			public const int INDICATOR_DESTROY = 1;

			public const int INDICATOR_ONLY_LEVEL = 2;

			public const int INDICATOR_WITH_ICON = 3;

			public const int INDICATOR_ACCELERATE = 4;

			public const string GREEN_BUTTON = "indicator_button_green_back";

			public const string GREEN_BUTTON_PRESSED = "indicator_button_green_pressed_back";

			public const string GREEN_PROGRESS = "indicator_button_green";

			public const string VIOLET_BUTTON = "indicator_button_violet_back";

			public const string VIOLET_BUTTON_PRESSED = "indicator_button_violet_pressed_back";

			public const string VIOLET_PROGRESS = "indicator_button_violet";

			public const string RED_PROGRESS = "indicator_progress";

			private ObjectPosition building;

			private GameObject control;

			private int connectedPosition = 4;

			/// <summary>
			/// Starts false; set by showImmediately and cleared by hide. update does nothing while
			/// it is false.
			/// </summary>
			public bool isVisible;

			public BuildingIndicator(ObjectPosition building, GameObject control, int connectedPosition)
			{
				this.building = building;
				this.control = control;
				this.connectedPosition = connectedPosition;
			}

			public void hide()
			{
				isVisible = false;
				NGUITools.SetActive(control, false);
			}

			public void destroy()
			{
				UnityEngine.Object.Destroy(control);
			}

			public void show()
			{
				API.mainThread.StartCoroutine(show1());
			}

			public void showImmediately()
			{
				isVisible = true;
				NGUITools.SetActive(control, true);
				update();
			}

			/// <summary>
			/// Yielding a plain value makes Unity resume the coroutine one frame later, so
			/// showImmediately runs on the next frame.
			/// </summary>
			public IEnumerator show1()
			{
				yield return true;
				showImmediately();
			}

			/// <summary>
			/// Sets three modes. Progress mode (flag) shows IndicatorProgr as an accelerable bar, a
			/// pause marker or a countdown. Idle mode shows the ZZZ child (flag2) and the cross
			/// (flag4). Restore mode (flag7) shows the Indicator and Bolt children for a destroyed
			/// building. num is the full duration and num2 the elapsed time, both in seconds.
			/// </summary>
			public void update()
			{
				if (!isVisible)
				{
					return;
				}
				GameObject controlChildByName = ControlCollection.getControlChildByName(control, "ZZZ");
				GameObject controlChildByName2 = ControlCollection.getControlChildByName(control, "cross");
				GameObject controlChildByName3 = ControlCollection.getControlChildByName(control, "Indicator");
				GameObject controlChildByName4 = ControlCollection.getControlChildByName(control, "IndicatorProgr");
				UIProgress component = ControlCollection.getControlChildByName(controlChildByName4, "Progress").GetComponent<UIProgress>();
				GameObject controlChildByName5 = ControlCollection.getControlChildByName(controlChildByName4, "ProgressBack");
				GameObject controlChildByName6 = ControlCollection.getControlChildByName(controlChildByName4, "Accelerate");
				GameObject controlChildByName7 = ControlCollection.getControlChildByName(controlChildByName4, "Pause");
				UICountDown component2 = ControlCollection.getControlChildByName(controlChildByName4, "Time").GetComponent<UICountDown>();
				UILabel component3 = ControlCollection.getControlChildByName(control, "BuildingLevel").GetComponent<UILabel>();
				GameObject controlChildByName8 = ControlCollection.getControlChildByName(control, "Bolt");
				// With no building, no baseObject, or a building that is not visible, the whole
				// badge is deactivated and nothing else changes.
				if (building == null || building.baseObject == null || !building.visible)
				{
					NGUITools.SetActive(control, false);
					return;
				}
				bool flag = false;
				bool flag2 = true;
				bool flag3 = false;
				bool flag4 = false;
				float num = 0f;
				float num2 = 0f;
				bool flag5 = false;
				bool flag6 = false;
				bool flag7 = false;
				string @default = "indicator_progress_red";
				IClick click = null;
				string text = string.Empty;
				// Destroyed building: clicking Indicator sends a restore with type 2. The
				// construction and destruction queues below can still switch the badge into
				// progress mode.
				if (building.bParams != null && building.bParams.isDestroy)
				{
					flag3 = false;
					flag = false;
					flag2 = false;
					flag7 = true;
					int type = 2;
					NGUITools.SetActive(controlChildByName4, false);
					NGUITools.SetActive(controlChildByName3, true);
					NGUITools.SetActive(component3.gameObject, false);
					NGUITools.SetActive(component2.gameObject, false);
					NGUITools.SetActive(controlChildByName8, true);
					ControlCollection.setOnClick(controlChildByName3, new IRestoreBuildingClick(building.id, type));
				}
				else
				{
					switch (building.baseObject.type)
					{
					// Type 19 shows ZZZ only while roomBonusActive() is false.
					case 19:
						flag3 = false;
						flag2 = !GameState.currentCity.roomBonusActive();
						break;
					case 32:
						// Type 32 swaps ZZZ for the cross while the city has hospital troops.
						if (GameState.currentCity.HospitalTroops.Count != 0)
						{
							flag4 = true;
							flag2 = false;
						}
						break;
					case 8:
					case 9:
					case 14:
					case 23:
					case 24:
					case 25:
						text = "indicator_icon_recruitment";
						flag3 = true;
						break;
					case 12:
					{
						text = "indicator_icon_sciences";
						flag3 = true;
						// Progress mode is switched on if the city has any science event at all.
						// If none of them matches this building, num and num2 stay 0 and the plain
						// countdown branch runs with zero values.
						if (GameState.currentCity.scienceEvents == null || GameState.currentCity.scienceEvents.Count() == 0)
						{
							break;
						}
						flag = true;
						flag2 = false;
						foreach (BuildScienceEvent value in GameState.currentCity.scienceEvents.Values)
						{
							if (value.cityBuildingId == building.id)
							{
								long startTime = value.startTime;
								long finishTime = value.finishTime;
								// The long difference is cast to int before dividing, so spans
								// over int.MaxValue wrap. Example: start 1,000,000 and finish
								// 1,600,000 give num = 600; a server time of 1,150,000 gives num2
								// = 150.
								num = (int)(finishTime - startTime) / 1000;
								num2 = (int)(ServerTimer.getCurrentServerTime() - startTime) / 1000;
								click = new IOpenAccelerateWindowClick(null, 2, value.scienceId);
								flag5 = true;
								ControlCollection.setControlImage(component.gameObject, "indicator_progress_green");
								// Example: a finishTime of 1,600,000 gives num3 = 1,600 − 180 =
								// 1,420. The same value goes to the button updater and the sprite
								// updater.
								long num3 = value.finishTime / 1000 - 180;
								// The updater is fetched before one is added, so repeated update
								// calls reuse one component instead of stacking new ones.
								UIButtonUpdater uIButtonUpdater2 = controlChildByName5.GetComponent<UIButtonUpdater>();
								if (uIButtonUpdater2 == null)
								{
									uIButtonUpdater2 = controlChildByName5.gameObject.AddComponent<UIButtonUpdater>();
								}
								uIButtonUpdater2.setParams(controlChildByName5, "indicator_button_back", "indicator_button_back", new IFinishScienceClick(value.queueId), null, TextConstants.FREE(), num3);
								UISpriteUpdater uISpriteUpdater2 = component.GetComponent<UISpriteUpdater>();
								if (uISpriteUpdater2 == null)
								{
									uISpriteUpdater2 = component.gameObject.AddComponent<UISpriteUpdater>();
								}
								uISpriteUpdater2.setParams(component.gameObject, "indicator_progress_violet", num3);
							}
						}
						break;
					}
					case 27:
						text = "indicator_icon_arms_upgrade";
						flag3 = true;
						// Only the first entry of researchEvents is used, whichever building it
						// belongs to. It gets a green countdown bar with no accelerate button.
						if (GameState.currentCity.researchEvents != null && GameState.currentCity.researchEvents.Count != 0)
						{
							flag = true;
							flag2 = false;
							flag5 = false;
							@default = "indicator_progress_green";
							Research key = GameState.currentCity.researchEvents.Keys.First();
							ResearchingEvent researchingEvent = (ResearchingEvent)GameState.currentCity.researchEvents.Values.First();
							long startTime2 = researchingEvent.startTime;
							long finishTime2 = researchingEvent.finishTime;
							num = (int)(finishTime2 - startTime2) / 1000;
							num2 = (int)(ServerTimer.getCurrentServerTime() - startTime2) / 1000;
						}
						break;
					// Any other type shows neither ZZZ nor the cross.
					default:
						flag2 = false;
						flag3 = false;
						break;
					}
				}
				City.BuildingQueueElement buildingQueueElement = null;
				City.BuildingQueueElement buildingQueueElement2 = null;
				// Takes the first queued item in queue order that matches this building's
				// location. For type 7 it also matches any queued type-7 building, so all type-7
				// badges show that one job.
				foreach (City.BuildingQueueElement item in GameState.currentCity.buildingQueue)
				{
					if (item.locationId == City.createLocationIdByCoords(building.position))
					{
						buildingQueueElement = item;
						break;
					}
					if (GameState.currentCity.getBuildingByBuildingLocation(item.locationId).baseObject.type == 7 && building.baseObject.type == 7)
					{
						buildingQueueElement = item;
						break;
					}
				}
				// The destruction queue is matched by building id, not by location.
				foreach (City.BuildingQueueElement item2 in GameState.currentCity.buildingDestroyQueue)
				{
					if (item2.buildingId == building.id)
					{
						buildingQueueElement2 = item2;
						break;
					}
				}
				// Queued construction overrides the switch results and takes precedence over
				// destruction, because of the else-if below.
				if (buildingQueueElement != null)
				{
					flag = true;
					flag2 = false;
					long startTime3 = buildingQueueElement.startTime;
					long finishTime3 = buildingQueueElement.finishTime;
					num = (int)(finishTime3 - startTime3) / 1000;
					num2 = (int)(ServerTimer.getCurrentServerTime() - startTime3) / 1000;
					// A startTime of 0 is treated as paused: the bar is hidden and the Pause child
					// is shown.
					if (startTime3 == 0L)
					{
						flag = true;
						flag6 = true;
						flag5 = false;
					}
					else
					{
						flag5 = true;
						click = new IOpenAccelerateWindowClick(null, 1, buildingQueueElement.locationId);
						ControlCollection.setControlImage(component.gameObject, "indicator_progress_green");
						// The same 180-second offset as the science case, taken from the queue
						// item's finishTime.
						long num4 = buildingQueueElement.finishTime / 1000 - 180;
						UIButtonUpdater uIButtonUpdater3 = controlChildByName5.GetComponent<UIButtonUpdater>();
						if (uIButtonUpdater3 == null)
						{
							uIButtonUpdater3 = controlChildByName5.AddComponent<UIButtonUpdater>();
						}
						uIButtonUpdater3.setParams(controlChildByName5, "indicator_button_back", "indicator_button_back", new IFinishBuildingClick(buildingQueueElement.queueId), null, TextConstants.FREE(), num4);
						UISpriteUpdater uISpriteUpdater4 = component.GetComponent<UISpriteUpdater>();
						if (uISpriteUpdater4 == null)
						{
							uISpriteUpdater4 = component.gameObject.AddComponent<UISpriteUpdater>();
						}
						uISpriteUpdater4.setParams(component.gameObject, "indicator_progress_violet", num4);
					}
				}
				else if (buildingQueueElement2 != null)
				{
					long startTime4 = buildingQueueElement2.startTime;
					long finishTime4 = buildingQueueElement2.finishTime;
					num = (int)(finishTime4 - startTime4) / 1000;
					num2 = (int)(ServerTimer.getCurrentServerTime() - startTime4) / 1000;
					flag2 = false;
					flag = true;
					flag5 = false;
				}
				// Every child is reset to a baseline first, so nothing from the previous update
				// stays visible in the new mode.
				NGUITools.SetActive(controlChildByName3, flag7);
				NGUITools.SetActive(controlChildByName4, false);
				NGUITools.SetActive(controlChildByName8, flag7);
				NGUITools.SetActive(controlChildByName6, false);
				NGUITools.SetActive(controlChildByName7, false);
				NGUITools.SetActive(component2.gameObject, false);
				NGUITools.SetActive(component3.gameObject, !flag7);
				component3.text = building.buildingLevel.ToString();
				if (flag)
				{
					NGUITools.SetActive(controlChildByName, false);
					NGUITools.SetActive(controlChildByName2, false);
					NGUITools.SetActive(controlChildByName4, true);
					NGUITools.SetActive(component.gameObject, true);
					// Accelerable job: the Accelerate child is shown, and clicking ProgressBack
					// runs the click chosen above.
					if (flag5)
					{
						NGUITools.SetActive(controlChildByName6, true);
						component.full = num;
						component.passed = num2;
						component.start();
						ControlCollection.setOnClick(controlChildByName5, click);
					}
					else if (flag6)
					{
						NGUITools.SetActive(component.gameObject, false);
						NGUITools.SetActive(controlChildByName7, true);
					}
					else
					{
						// Plain countdown: remaining time = num − num2, for example 600 − 150 =
						// 450.
						NGUITools.SetActive(controlChildByName6, false);
						NGUITools.SetActive(component2.gameObject, true);
						ControlCollection.setControlImage(component.gameObject, @default);
						component.full = num;
						component.passed = num2;
						component.start();
						component2.time = num - num2;
						component2.start();
					}
				}
				else
				{
					NGUITools.SetActive(controlChildByName, flag2);
					NGUITools.SetActive(controlChildByName2, flag4);
					NGUITools.SetActive(controlChildByName3, true);
					NGUITools.SetActive(component3.gameObject, !flag7);
				}
				// An idle badge with ZZZ hidden stays visible only while
				// GameState.showBuildingIndicator is set.
				NGUITools.SetActive(control, GameState.showBuildingIndicator || flag || flag2);
			}

			/// <summary>
			/// Assigns the building to the prefab's ConnectToObject component again.
			/// </summary>
			public void recalcPosition()
			{
				control.GetComponent<ConnectToObject>().Obj = building;
			}
		}

		/// <summary>
		/// World-map label for a city or other map object. Its colour, background sprite and icon
		/// come from relation, state, clan and ownership.
		/// </summary>
		public class MapIndicator
		{
			public GameObject control;

			public ConnectToObject script;

			private bool isVisible;

			private string name;

			private int relation;

			private int state;

			private int cityId;

			private int userId;

			private int objectType;

			private int clanId;

			private int buildingType;

			private bool online;

			public MapIndicator(string name, int relation, int state, int cityId, int userId, int objectType, int clanId, int buildingType, bool online)
			{
				string text = string.Empty;
				// The prefab is picked by ownership: the current user's own cities get a different
				// prefab from all others.
				text = ((userId != GameState.currentUser.id) ? "MapIndicatorNotMyCity" : "MapIndicatorMyCity");
				GameObject namedGO = ControlCollection.getInstance().getNamedGO(text);
				control = (UnityEngine.Object.Instantiate(namedGO) as GameObject);
				control.name = "MapIndicator" + cityId;
				script = control.GetComponent<ConnectToObject>();
				// While the MapIndicators setting is off, the indicator is created with the
				// prefab's own active state and isVisible stays false.
				if (GameState.currentUser.settings.MapIndicators)
				{
					isVisible = true;
					NGUITools.SetActive(control, true);
				}
				this.name = CommonHelper.translitString(name);
				this.relation = relation;
				this.state = state;
				this.cityId = cityId;
				this.userId = userId;
				this.objectType = objectType;
				this.clanId = clanId;
				this.buildingType = buildingType;
				this.online = online;
			}

			public void remove()
			{
				UnityEngine.Object.Destroy(control);
			}

			public void hide()
			{
				isVisible = false;
				NGUITools.SetActive(control, false);
			}

			public void show()
			{
				if (GameState.currentUser.settings.MapIndicators)
				{
					isVisible = true;
					NGUITools.SetActive(control, true);
					update();
				}
			}

			/// <summary>
			/// A null control is skipped; Unity's == also treats a destroyed GameObject as null.
			/// </summary>
			public void update()
			{
				if (!(control == null))
				{
					GameObject controlChildByName = ControlCollection.getControlChildByName(control, "Icon");
					GameObject controlChildByName2 = ControlCollection.getControlChildByName(control, "Online");
					UILabel component = ControlCollection.getControlChildByName(control, "CityName").GetComponent<UILabel>();
					string text = string.Empty;
					string text2 = string.Empty;
					component.text = name;
					// State 5 gets the ic_farm icon. Other users' entries are coloured by relation
					// and the current user's own entry is yellow.
					if (state == 5)
					{
						text2 = "ic_farm";
						if (userId != GameState.currentUser.id)
						{
							switch (relation)
							{
							case 0:
								text = "map_indicator_blue";
								component.color = CommonHelper.convertColor(248f, 214f, 111f);
								component.effectColor = CommonHelper.convertColor(4f, 32f, 54f);
								break;
							case 1:
								text = "map_indicator_green";
								component.color = CommonHelper.convertColor(198f, 255f, 108f);
								component.effectColor = CommonHelper.convertColor(1f, 52f, 0f);
								break;
							case 2:
								text = "map_indicator_red";
								component.color = CommonHelper.convertColor(252f, 98f, 56f);
								component.effectColor = CommonHelper.convertColor(58f, 14f, 4f);
								break;
							}
						}
						else
						{
							text = "map_indicator_yellow";
							component.color = CommonHelper.convertColor(251f, 228f, 78f);
							component.effectColor = CommonHelper.convertColor(62f, 41f, 0f);
						}
					}
					else
					{
						switch (relation)
						{
						case 0:
							text = "map_indicator_blue";
							component.color = CommonHelper.convertColor(248f, 214f, 111f);
							component.effectColor = CommonHelper.convertColor(4f, 32f, 54f);
							break;
						case 1:
							text = "map_indicator_green";
							component.color = CommonHelper.convertColor(198f, 255f, 108f);
							component.effectColor = CommonHelper.convertColor(1f, 52f, 0f);
							break;
						case 2:
							text = "map_indicator_red";
							component.color = CommonHelper.convertColor(252f, 98f, 56f);
							component.effectColor = CommonHelper.convertColor(58f, 14f, 4f);
							break;
						}
						// Later checks override earlier ones: relation colour, then black for
						// state 2 or 3, then green for a clanmate with a positive clan id, then
						// yellow for a city in the user's own cityList. A clanmate's city in state
						// 2 therefore ends up green.
						if (state == 2 || state == 3)
						{
							text = "map_indicator_black";
							component.color = CommonHelper.convertColor(185f, 182f, 182f);
							component.effectColor = CommonHelper.convertColor(26f, 26f, 25f);
						}
						if (userId != GameState.currentUser.id && clanId == GameState.currentUser.clanId && GameState.currentUser.clanId > 0)
						{
							text = "map_indicator_green";
							component.color = CommonHelper.convertColor(198f, 255f, 108f);
							component.effectColor = CommonHelper.convertColor(1f, 52f, 0f);
						}
						if (GameState.currentUser.cityList.ContainsKey(cityId))
						{
							text = "map_indicator_yellow";
							component.color = CommonHelper.convertColor(251f, 228f, 78f);
							component.effectColor = CommonHelper.convertColor(62f, 41f, 0f);
						}
					}
					// objectType 4 wins over the building-type icons and also replaces ic_farm.
					if (objectType == 4)
					{
						text2 = "ic_clan";
					}
					else if (buildingType == 19)
					{
						text2 = "ic_capital";
					}
					else if (buildingType == 5)
					{
						text2 = "ic_province";
					}
					ControlCollection.setControlImage(control, text);
					ControlCollection.setControlImage(controlChildByName, text2);
					NGUITools.SetActive(controlChildByName, true);
					if (online)
					{
						NGUITools.SetActive(controlChildByName2, true);
					}
					else
					{
						NGUITools.SetActive(controlChildByName2, false);
					}
				}
			}
		}

		/// <summary>
		/// Helper arrow tied to an ObjectPosition. isVisible starts true, so update works right
		/// after construction.
		/// </summary>
		public class ArrowIndicator
		{
			public ObjectPosition position;

			private GameObject control;

			private int arrowType;

			public bool isVisible = true;

			public ArrowIndicator(ObjectPosition position, GameObject control, int arrowType)
			{
				this.position = position;
				this.control = control;
				this.arrowType = arrowType;
			}

			public void hide()
			{
				isVisible = false;
				NGUITools.SetActive(control, false);
			}

			public void destroy()
			{
				UnityEngine.Object.Destroy(control);
			}

			public void show()
			{
				API.mainThread.StartCoroutine(show1());
			}

			/// <summary>
			/// After one frame, shows one of four arrow children: 1 left, 2 down, 3 right, 4 up.
			/// Any other value leaves the children as they are.
			/// </summary>
			public IEnumerator show1()
			{
				yield return true;
				isVisible = true;
				switch (arrowType)
				{
				case 1:
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceLeft"), true);
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceRight"), false);
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceUp"), false);
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceDown"), false);
					break;
				case 3:
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceLeft"), false);
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceRight"), true);
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceUp"), false);
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceDown"), false);
					break;
				case 4:
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceLeft"), false);
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceRight"), false);
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceUp"), true);
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceDown"), false);
					break;
				case 2:
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceLeft"), false);
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceRight"), false);
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceUp"), false);
					NGUITools.SetActive(ControlCollection.getControlChildByName(control, "ArrowAssistanceDown"), true);
					break;
				}
				NGUITools.SetActive(control, true);
				update();
			}

			/// <summary>
			/// position must be non-null. The control ends up active only when the position has a
			/// baseObject and is visible.
			/// </summary>
			public void update()
			{
				if (!isVisible)
				{
					return;
				}
				NGUITools.SetActive(control, true);
				if (position.baseObject == null || !position.visible)
				{
					NGUITools.SetActive(control, false);
				}
				else
				{
					NGUITools.SetActive(control, true);
				}
			}

			/// <summary>
			/// Does nothing once the control is null or destroyed.
			/// </summary>
			public void recalcPosition()
			{
				if (control != null)
				{
					control.GetComponent<ConnectToObject>().Obj = position;
				}
			}
		}
	}
}
