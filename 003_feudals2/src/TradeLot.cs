/*
 * Builds a marketplace trade lot from a JSON object, reading each key only when it is present and
 * non-null, so missing keys leave the field at its default. Besides copying the offered and
 * required resource amounts, it picks one offered item id and unpacks a packed map cell into a
 * Vector2. ResCount then uses that item id to return the matching offered amount.
 */
using UnityEngine;

namespace feudals2 {
	public class TradeLot {

		public TradeLot(JSONObject jsoLot) {
			if (!jsoLot.isNull("id")){
				id = jsoLot.getInt("id");
			}
			if (!jsoLot.isNull("user_id")){
				userId		= jsoLot.getInt("user_id");
			}
			if (!jsoLot.isNull("user_name")){
				userName	= CommonHelper.translitString(jsoLot.getString("user_name"));
			}
			if (!jsoLot.isNull("id")){
				id		= jsoLot.getInt("id");
			}
			if (!jsoLot.isNull("city_id")){
				cityId	= jsoLot.getInt("city_id");
			}
			if (!jsoLot.isNull("city_name")){
				cityName	= CommonHelper.translitString(jsoLot.getString("city_name"));
			}
			// The four offer checks run in the order food, stone, wood, iron, and each positive
			// amount overwrites offerItemId, so the last positive one wins: offer_food 100 with
			// offer_wood 50 ends with the wood id.
			if (!jsoLot.isNull("offer_food")){
				offerFood	= jsoLot.getInt("offer_food");
				if (offerFood>0) {
					offerItemId = 2005;
				}
			}
			if (!jsoLot.isNull("offer_stone")){
				offerStone	= jsoLot.getInt("offer_stone");
				if (offerStone>0) {
					offerItemId = 2003;
				}
			}
			if (!jsoLot.isNull("offer_wood")){
				offerWood	= jsoLot.getInt("offer_wood");
				if (offerWood>0) {
					offerItemId = 2002;
				}
			}
			if (!jsoLot.isNull("offer_iron")){
				offerIron	= jsoLot.getInt("offer_iron");
				if (offerIron>0) {
					offerItemId = 2004;
				}
			}
			if (!jsoLot.isNull("require_food")){
				requireFood	= jsoLot.getInt("require_food");
			}
			if (!jsoLot.isNull("require_stone")){
				requireStone	= jsoLot.getInt("require_stone");
			}
			if (!jsoLot.isNull("require_wood")){
				requireWood	= jsoLot.getInt("require_wood");
			}
			if (!jsoLot.isNull("require_iron")){
				requireIron	= jsoLot.getInt("require_iron");
			}
			if (!jsoLot.isNull("require_silver")){
				requireSilver	= jsoLot.getInt("require_silver");
			}
			if (!jsoLot.isNull("prefered_time")){
				preferedTime	= jsoLot.getInt("prefered_time");
			}
			if (!jsoLot.isNull("reserved_carriage_count")){
				reservedCarriageCount	= jsoLot.getInt("reserved_carriage_count");
			}
			if (!jsoLot.isNull("made")){
				made		= jsoLot.getLong("made");
			}
			if (!jsoLot.isNull("walk_time")){
				walkTime		= jsoLot.getLong("walk_time");
			}
			// Cell coordinates default to (0,0). A packed value keeps y in the digits from the
			// ten-thousands up and x in the lower four digits, so 1230045 gives x 45 and y 123 by
			// integer division and remainder.
			cellCoordinates = new Vector2(0,0);
			if (!jsoLot.isNull("cell_coordinates")){
				int val = jsoLot.getInt("cell_coordinates");
				Vector2 v= new Vector2();
				v.y=val/10000;
				v.x=val%10000;
				cellCoordinates = v;
			}
		}

		/// <summary>
		/// Returns the offered amount of the resource named by offerItemId, or -1 when offerItemId
		/// matches none of the four item constants.
		/// </summary>
		public int ResCount {
			get {
				int count = -1;
				switch (offerItemId) {
				case CommonConstants.ITEM_WOOD_ID:
					count = offerWood;
					break;
				case CommonConstants.ITEM_STONE_ID:
					count = offerStone;
					break;
				case CommonConstants.ITEM_IRON_ID:
					count = offerIron;
					break;
				case CommonConstants.ITEM_FOOD_ID:
					count = offerFood;
					break;
				}

				return count;
			}
		}

		public int id;
		public int cityId;
		public int offerFood;
		public int offerStone;
		public int offerWood;
		public int offerIron;
		public int requireFood;
		public int requireStone;
		public int requireWood;
		public int requireIron;
		public int requireSilver;
		public int preferedTime;
		public int reservedCarriageCount;
		public long made;
		public UnityEngine.Vector2 cellCoordinates;
		public int userId;
		public string userName;
		public string cityName;
		public int offerItemId;
		public long walkTime;
	}
}
