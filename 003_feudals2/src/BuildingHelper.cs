using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    // Building operations of the city: a new building from the shop, its start, upgrades, the server's
    // confirmation, and the building queue
    public class BuildingHelper
    {
        // object states: 0 done, 1 being built, 3 new and placed by the player, 6 being upgraded, 7 being moved
        private const int STATE_DONE = 0;
        private const int STATE_BUILD = 1;
        private const int STATE_NEW = 3;
        private const int STATE_UPGRADE = 6;
        private const int Z_MOVING = 4;

        // the building bought in the shop goes onto a free place of its location, picked up by the constructor
        public static void placeBuildingFromShop(BuildingInfo building, bool forGold, bool paidQueue)
        {
            MapObject mo = building.buildingObject;
            Vector3 place = CommonHelper.getRandomFreeTilesByPixelRect(new Point(0, 0), new Point(0, 0), mo.tileSize, building.locationType);
            if (place == CommonConstants.nullVector)
            {
                // no free place: it starts at the centre of the screen, where the constructor shows it cannot stand
                Point centre = IsometricHelper.pixelToTile(ScreenHelper.ViewportCenter);
                place = new Vector3(centre.x, centre.y);
            }
            ControlHelper.setConstructorModeOn();
            ObjectPosition op = VisibleMap.instance().objects.add(mo, place, Z_MOVING, true, false, STATE_NEW, ServerTimer.getCurrentServerTime(), building.level);
            op.buildForGold = forGold;
            op.paidQueue = paidQueue;
            op.startMoving();
            CommonHelper.landingMapObjectUp(op);
            GameState.flagObjectMoving = op;
            GameState.flagObjectMovingStartPosition = CommonConstants.nullVector;
            GameState.currentMovingObjectCoord = new Vector3(op.pixelsPosition.x, op.pixelsPosition.y);
            ScreenHelper.setViewportToTilePosition((int)place.x, (int)place.y);
            ControlHelper.showConstructor(op);
        }

        // the placed new building is put down and its construction asked of the server
        public static void startBuilding(ObjectPosition building)
        {
            BuildingInfo info = building.getBuildingInfo();
            request(building, GameState.currentCity.id, info.buildingId, City.createLocationIdByCoords(building.position), building.buildForGold, building.paidQueue);
            building.setState(STATE_BUILD);
            CommonHelper.endMoving(building);
            CommonHelper.changeGameMode(0);
            ControlHelper.showNormalState();
        }

        // the next level of a building (buildingId) at the location "position"
        public static void upgradeBuilding(ObjectPosition building, int cityId, int buildingId, int position, bool forGold, bool paidQueue)
        {
            request(building, cityId, buildingId, position, forGold, paidQueue);
        }

        private static void request(ObjectPosition building, int cityId, int buildingId, int position, bool forGold, bool paidQueue)
        {
            GameState.tmpBuildingId = buildingId;
            if (building != null && !GameState.objectforbuild.Contains(building))
                GameState.objectforbuild.Add(building);
            Action_WRAPPER_BUILDING_START.create(cityId, buildingId, position, forGold, paidQueue);
        }

        // the server started the building (notification SELF_BUILDING_START): the objects waiting for it show it
        public static void buildByServerCommand(List<ObjectPosition> objects, int buildingId, int cityId, int level, long startTime, long finishTime)
        {
            foreach (ObjectPosition op in new List<ObjectPosition>(objects))
            {
                BuildingInfo info = op.getBuildingInfo(op.buildingLevel);
                BuildingInfo next = op.getBuildingInfo(op.buildingLevel + 1);
                bool isNew = info != null && info.buildingId == buildingId;
                if (!isNew && (next == null || next.buildingId != buildingId))
                    continue;
                op.createTime = startTime * 1000;
                op.setState(isNew ? STATE_BUILD : STATE_UPGRADE);
                objects.Remove(op);
            }
            PostHelper.getBuildingQueue(cityId);
        }

        public static void buildCancel(ObjectPosition building)
        {
            CommonHelper.buildCancel(building);
        }

        // the city's building queue from {"mass": [{id, location_id, start_time, finish_time, rank, building_id}]}
        // (times in seconds); the buildings of the queue show their construction
        public static void updateBuildingQueueFromJSON(JSONObject jso, City city)
        {
            if (jso == null)
                return; // a building list without its queue: the city keeps the queue it holds
            city.buildingQueue.Clear();
            if (jso.has("mass"))
            {
                JSONArray arr = jso.getJSONArray("mass");
                for (int i = 0; i < arr.length(); i++)
                {
                    JSONObject jb = arr.getJSONObject(i);
                    city.buildingQueue.Add(new City.BuildingQueueElement(jb.getInt("id"), jb.getInt("location_id"),
                        jb.isNull("start_time") ? 0 : jb.getLong("start_time") * 1000, jb.isNull("finish_time") ? 0 : jb.getLong("finish_time") * 1000,
                        jb.has("rank") ? jb.getInt("rank") : 0, jb.getInt("building_id")));
                }
            }
            foreach (ObjectPosition op in city.buildings)
            {
                if (op.state == STATE_NEW || op.state == 7)
                    continue;
                City.BuildingQueueElement element = city.getBuildingFromBuildingQueueByLocationId(City.createLocationIdByCoords(op.position));
                if (element != null)
                {
                    BuildingInfo info = op.getBuildingInfo(op.buildingLevel);
                    op.setState(info != null && info.buildingId == element.buildingId ? STATE_BUILD : STATE_UPGRADE);
                }
                else if (op.state == STATE_BUILD || op.state == STATE_UPGRADE)
                {
                    op.setState(STATE_DONE);
                }
            }
            if (city == GameState.currentCity)
            {
                ViewPortBottom viewPortBottom = (ViewPortBottom)ControlCollection.getInstance().getNamedControl("ViewportBottom");
                viewPortBottom.updateActivitiesCount(React.EnumCityAction.ROOM_BUILD);
            }
        }
    }
}
