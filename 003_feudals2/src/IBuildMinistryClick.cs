/*
 * Requests construction of a building in a city at a coordinate derived from the building id.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IBuildMinistryClick : IClick
    {
        private BuildingInfo building;
        private int cityId;

        public IBuildMinistryClick(BuildingInfo building, int cityId)
        {
            this.building = building;
            this.cityId = cityId;
        }

        public void onClick()
        {
            if (building != null)
            {
                int buildingId = 0;
                // For any level other than 1, the id comes from the level-1 info of the same
                // building type; a level-1 building uses its own id modulo 1000. For example, 1036
                // becomes 36.
                if (building.level != 1)
                {
                    buildingId = CommonHelper.getBuildingInfoByLevelAndType(1, building.buildingType).buildingId;
                }
                else
                {
                    buildingId = building.buildingId % 1000;
                }
                // The derived id is repeated in both halves of the packed coordinate. For example,
                // 36 gives 36 * 10000 + 36 = 360036.
                int coord = buildingId * 10000 + buildingId;
                Action_WRAPPER_BUILDING_START.create(cityId, building.buildingId, coord, false, false);
            }
        }

    }
}
