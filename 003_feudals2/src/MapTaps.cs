/*
 * Turns map taps into game actions through a lazily created singleton. tapMapObject is the main
 * path. It records the tapped building, filters tutorial-blocked objects, handles garbage objects,
 * raises a quest event and plays a sound chosen by the object's file name. It then either picks
 * the object up for moving in game modes 1 and 6, or opens its info in mode 0. Each tap method
 * returns whether the map needs redrawing, and state is shared through static GameState fields.
 */
using System;
using UnityEngine;

namespace feudals2
{
    public class MapTaps
    {
        private static volatile MapTaps instance = null;

        public static MapTaps Instance
		{
			get
			{
                if (instance == null)
                {
                    instance = new MapTaps();
                }
				return instance;
			}
		}

		public virtual bool tapExecuteOnAnyTap(Vector3 screenCoords)
		{
			bool mapRedrawNeeded = false;

			// Any tap clears the decorated-area highlight, and a redraw is requested only when
			// there was one to clear.
			if (GameState.flagObjectShowDecoratedArea != null)
			{
				GameState.flagObjectShowDecoratedArea = null;
				mapRedrawNeeded = true;
			}

			return mapRedrawNeeded;
		}

		public virtual bool tapVisibleMap(Tile tile, Vector3 coords)
		{
			bool mapRedrawNeeded = false;

			// Raises a quest event carrying the tap coordinates; this method always returns false.
			QuestEvent qe = new QuestEvent(1, 1, null, null, coords, null, null);
			if (qe != null)
			{
				QuestEventHandler.handleEvent(qe);
			}

			return mapRedrawNeeded;
		}

		public virtual bool tapMapObject(ObjectPosition objectPosition)
		{
			// The id is stored before the tutorial check, so it changes even when the tap is then
			// ignored.
			GameState.tapedCityBuildingId = objectPosition.id;
			//check if tutorial is finished and object is blocked?
			if (GameState.tutorialFinish == 0 && GameState.blockedObjects.Count > 0 && GameState.blockedObjects.Contains(objectPosition.baseObject.name))
				return false;

			bool mapRedrawNeeded = false;

			MapObject mo = objectPosition.baseObject;
			// Type 34 is the MapObject.GAR value. The tap is sent as a city garbage action, and
			// the method returns true before the quest event, the sound and the mode handling.
			if (mo.type == 34)
			{
				Log.d("tapped on garbage", "type: " + objectPosition.cityGarbageType + ", position: " + objectPosition.cityGarbagePosition);
				Action_WRAPPER_CITY_GARBAGE_TAPPED.create(GameState.currentCity.id, objectPosition.cityGarbageType, objectPosition.cityGarbagePosition);
				return true;
			}

			string objectName = mo.name;

			QuestEvent qe = new QuestEvent(1, 2, objectPosition.position.x.ToString(), objectPosition.position.y.ToString(), objectPosition, objectName, null);
			if (qe != null)
			{
				QuestEventHandler.handleEvent(qe);
			}

			// The sound depends only on the object's file name; any name not listed plays sound 9.
			if (objectName.Equals("farm.bin") || objectName.Equals("woodcutter_hut.bin") || objectName.Equals("quarry.bin") || objectName.Equals("iron_mine.bin"))
			{
				API.instance.Soungs.PlaySound(11);
			}
			else if (objectName.Equals("collection_point.bin") || objectName.Equals("barracks.bin") || objectName.Equals("shooting_range.bin") ||
				objectName.Equals("stable.bin") || objectName.Equals("mage_tower.bin") || objectName.Equals("workshop.bin"))
			{
				API.instance.Soungs.PlaySound(8);
			}
			else if (objectName.Equals("castle.bin") || objectName.Equals("guildhall.bin"))
			{
				API.instance.Soungs.PlaySound(13);
			}
			else if (objectName.StartsWith("temple_") && objectName.EndsWith(".bin"))
			{
				API.instance.Soungs.PlaySound(10);
			}
			else if (objectName.StartsWith("wall_") && objectName.EndsWith(".bin"))
			{
				API.instance.Soungs.PlaySound(14);
			}
			else
			{
				API.instance.Soungs.PlaySound(9);
			}

			// Picking up is skipped while another object is already being moved.
			// tapMapObjectConstructorMode always returns false, so this branch never requests a
			// redraw.
			if (GameState.gameMode == 1 || GameState.gameMode == 6)
			{
				if (GameState.flagObjectMoving == null)
				{
					bool objectMobable = tapMapObjectConstructorMode(objectPosition);
					if (objectMobable)
					{
						mapRedrawNeeded = true;
					}
				}
			}

			// In mode 0 the result is true, since tapMapObjectGameNormalMode always returns true.
			if (GameState.gameMode == 0)
			{
				bool styleRedrawNeeded = tapMapObjectGameNormalMode(objectPosition);
				if (styleRedrawNeeded)
				{
					mapRedrawNeeded = true;
				}
			}

			return mapRedrawNeeded;
		}

		private bool tapMapObjectConstructorMode(ObjectPosition objectPosition)
		{
			bool mapRedrawNeeded = false;
			MapObject mo = objectPosition.baseObject;

			City.BuildingQueueElement destroyedBuilding = null;
			foreach (City.BuildingQueueElement building in GameState.currentCity.buildingDestroyQueue)
			{
				if (building.buildingId == objectPosition.id)
				{
					destroyedBuilding = building;
					break;
				}
			}

			// These cannot be picked up: objects queued for destruction, untouchable types,
			// objects in state 1 or 6 (the states draw uses for build and upgrade layers), and the
			// types listed below.
			if (CommonHelper.untuchebleObject(mo.type) || destroyedBuilding != null)
				return false;

			switch (objectPosition.state)
			{
				case 1:
				case 6:
					return false;
			}
			switch (objectPosition.baseObject.type)
			{
				case 19:
				case 20:
				case 21:
				case 22:
				case 5:
				case 7:
					return false;
			}

			// flagObjectMoving must be set first because every following step reads it; the pixel
			// position from before the move is copied into flagObjectMovingStartPosition.
			GameState.flagObjectMoving = objectPosition;
			GameState.flagObjectMovingStartPosition = new Vector3(GameState.flagObjectMoving.pixelsPosition.x, GameState.flagObjectMoving.pixelsPosition.y);

			VisibleMap.instance().objects.changeZtoObjectAsync(GameState.flagObjectMoving, 4);

			GameState.flagObjectMoving.startMoving();

			GameState.flagObjectMoving.state = 7;
			GameState.currentMovingObjectCoord = new Vector3(GameState.flagObjectMoving.pixelsPosition.x, GameState.flagObjectMoving.pixelsPosition.y);

			CommonHelper.landingMapObjectUp(GameState.flagObjectMoving);

			ControlHelper.showConstructor(GameState.flagObjectMoving);
			return mapRedrawNeeded;
		}

		private bool tapMapObjectGameNormalMode(ObjectPosition objectPosition)
		{
			// Type 33 shows the small assistant window with the ALTAR_DISABLED text instead of the
			// info window.
			if (objectPosition.baseObject.type == 33)
			{
				AssistantSmallControl asc = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
				IOpenAssistantSmallClick myposal = new IOpenAssistantSmallClick(TextConstants.ALTAR_DISABLED(), TextConstants.OK(), new ICloseClick(asc, true));
				myposal.onClick();
			}
			else if (objectPosition.state != 1)
			{
				IOpenBuildingInfoClick openBuildingInfo = new IOpenBuildingInfoClick(null, objectPosition, 10);
				openBuildingInfo.onClick();
			}

			return true;
		}

	}

}
