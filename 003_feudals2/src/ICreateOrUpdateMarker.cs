/*
 * Creates or renames a map marker at a packed location. An icon already stored for that location
 * is reused. Otherwise the icon is chosen from what the world map tile at that spot holds. A
 * request is sent only when the typed name differs from the stored one.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class ICreateOrUpdateMarker : IClick
    {
		private long location;
		private UILabel markerName;
        
        public ICreateOrUpdateMarker(long location, UILabel markerName)
        {
			this.location = location;
			this.markerName = markerName;
        }
        
        public void onClick()
        {
			string name = markerName.GetComponent<UILabel>().text.ToString();
            string oldName = string.Empty;
			string oldImageName = string.Empty;
            	
			// Finds the marker already stored at this location, if any, and takes its name (First)
			// and icon (Second).
			foreach (long loc in GameState.currentUser.markers.Keys)
			{
				if (loc == location)
				{
					oldName = GameState.currentUser.markers[loc].First;
					oldImageName = GameState.currentUser.markers[loc].Second;
					break;
				}
			}

			if (oldImageName == string.Empty)
			{
				// The location packs x as location / 10000 and y as location % 10000. For example,
				// 1980202 gives x 198 and y 202, which lies in the 195–205 square and gets the
				// throne icon.
				Vector3 objectCoordinates = new Vector3((int)(location / 10000), (int)(location % 10000));
				WorldMapTile checkTile =  WorldMap.getTile((int)objectCoordinates.x, (int)objectCoordinates.y);
				// The 195–205 square is checked before the tile state, so any tile inside it gets
				// the throne icon.
				if (objectCoordinates.x <= 205 && objectCoordinates.x >= 195 && objectCoordinates.y <= 205 && objectCoordinates.y >= 195) { //крепость
					oldImageName = "icon_throne";
				}
				else if (checkTile.state == 4)
				{
					oldImageName = "icon_clanhall";
				}
				else if (checkTile.state == 5) //resource
				{
					// A resource tile whose image name is not listed leaves the icon unset.
					switch (checkTile.imageName)
					{
						case "fieldwood": oldImageName = "icon_fieldwood"; break;
						case "fieldstone": oldImageName = "icon_fieldstone"; break;
						case "fieldiron": oldImageName = "icon_fieldiron"; break;
						case "fieldcorn": oldImageName = "icon_fieldcorn"; break;
						case "fieldsilver": oldImageName = "icon_fieldsilver"; break;
						case "fieldironstone": oldImageName = "icon_fieldironstone"; break;
						case "fieldcornwood": oldImageName = "icon_fieldcornwood"; break;
						case "fieldcornstone": oldImageName = "icon_fieldcornstone"; break;
						case "fieldstoneironwood": oldImageName = "icon_fieldstoneironwood"; break;
						case "fieldstoneironwoodcorn": oldImageName = "icon_fieldstoneironwoodcorn"; break;
						case "fieldcrystal": oldImageName = "icon_fieldcrystal"; break;
					}
				}
				else if (checkTile.state == 7) //ruins
				{
					switch (checkTile.imageName)
					{
						case "timepoints_mound_01":
							oldImageName = "icon_barrow"; break;
						case "timepoints_cave_01":
							oldImageName = "icon_cave"; break;
						case "timepoints_forest_01":
						case "timepoints_forest_02":
							oldImageName = "icon_forest"; break;
					}
				}
				else if (checkTile.objectId > 0 && checkTile.buildingType == 5)
				{
					// Tile levels map to five icon tiers: below 5 is 1, 5–9 is 2, 10–14 is 3,
					// 15–19 is 4, and 20 or more is 5. For example, level 12 gives "metropolis_3".
					int level = 0;
					if (checkTile.level < 5) level = 1;
					else if (checkTile.level >= 5 && checkTile.level < 10) level = 2;
					else if (checkTile.level >= 10 && checkTile.level < 15) level = 3;
					else if (checkTile.level >= 15 && checkTile.level < 20) level = 4;
					else if (checkTile.level >= 20) level = 5;
					oldImageName = string.Format("metropolis_{0}", level);
				}
				else if (checkTile.objectId > 0 && checkTile.buildingType == 19)
				{
					// Uses the same tiers as above with a "city_" prefix. For example, level 4
					// gives "city_1".
					int level = 0;
					if (checkTile.level < 5) level = 1;
					else if (checkTile.level >= 5 && checkTile.level < 10) level = 2;
					else if (checkTile.level >= 10 && checkTile.level < 15) level = 3;
					else if (checkTile.level >= 15 && checkTile.level < 20) level = 4;
					else if (checkTile.level >= 20) level = 5;
					oldImageName = string.Format("city_{0}", level);
				}
				else //free tile
				{
					oldImageName = "icon_freetile";
				}
			}

			// An unchanged name sends nothing, even when a new icon was worked out.
			if (name != oldName)
			{
                PostHelper.createMarker(location, name, oldImageName);
			}
        }
    }
}
