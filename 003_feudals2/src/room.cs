/*
 * Describes a city room at one level, built either from its protocol message or by copying the
 * matching template from GameState.rooms. Repair costs are kept both as separate fields and in the
 * cost dictionary keyed by CommonConstants.Items. Other methods compare the room with
 * GameState.rooms to find higher levels, and with GameState.currentCity to compute build time and
 * report unmet requirements. Those requirements come from Restriction entries whose value packs a
 * required type and level.
 */
namespace feudals2
{
	using System;
	using System.Collections.Generic;

	using Com.synelix.proto;

	/// <summary>
	/// Класс, описывающий комнату в городе </summary>
	public class Room
	{

		/// <summary>
		/// Идентификатор комнаты </summary>
		public  int id;

		/// <summary>
		/// ID типа комнаты </summary>
		public  int type;

		/// <summary>
		/// Levelки </summary>
		public  int level;

		/// <summary>
		/// Название </summary>
		public  string name;

		// Расходные ресурсы на починку
		public  int costWood;

		public  int costIron;

		public  int costFood;

		public  int costStone;

		public  int costSilver;

		public  int costGold;

		/// <summary>
		/// Коэффициент времени работы </summary>
		public  float productivityAmount;

		public  string image;

		public  string imageBig;

		public  string image_pressed;

		/// <summary>
		/// Описание </summary>
		public  string description;

		public  string description_add;

		//additional description or list of buffs
		public System.Collections.Generic.Dictionary<CommonConstants.Items, int> cost = new System.Collections.Generic.Dictionary<CommonConstants.Items, int>();
		public  float bonuses;
		public  List<Restriction> restrictions = new List<Restriction>();

		public  int rating; //room.rating

		public  string binName; //bin name

		// Состояние элемента списка
		public  int made;

		public  int state;

		internal Room(Com.synelix.proto.Room p)
		{
			id = p.Id;
			type = p.Type;
			level = p.Level;
			name = LocalizedStrings.getString(p.Name);
			costWood = p.CostWood;
			costIron = p.CostIron;
			costFood = p.CostFood;
			costStone = p.CostStone;
			costSilver = p.CostSilver;
			// Each cost is paired with an entry of CommonConstants.items; Dictionary.Add throws if
			// two of these entries map to the same key.
			cost.Add(CommonConstants.items[2002], p.CostWood);
			cost.Add(CommonConstants.items[2003], p.CostStone);
			cost.Add(CommonConstants.items[2004], p.CostIron);
			cost.Add(CommonConstants.items[2005], p.CostFood);
			cost.Add(CommonConstants.items[2008], p.CostSilver);
			cost.Add(CommonConstants.items[2001], p.CostGold);
			costGold = p.CostGold;
			productivityAmount = p.ProductivityAmount;
			image = p.Image;
			// An image of hall gives hall_big and hall_pressed.png; only the pressed variant gets
			// an extension.
			imageBig = p.Image + "_big";
			image_pressed = p.Image + "_pressed.png";
			description = LocalizedStrings.getString(p.Description, p.DescriptionParam1);
			description_add = LocalizedStrings.getString(p.DescriptionAdd);
			bonuses = p.Bonuses;

			rating = p.Rating;
			binName = p.BinName;

		}

		/// <summary>
		/// Конструктор по ID библиотеки </summary>
		/// <param name="id"> ID объекта в бинаре </param>
		public Room(int id)
		{
			this.id = id;
			// An unknown id leaves every field except id at its default and cost empty. The
			// restriction list, made and state are never copied from the template.
			if (GameState.rooms.ContainsKey(id))
			{
				Room bin = GameState.rooms[id];
				this.type = bin.type;
				this.level = bin.level;
				this.name = bin.name;

				this.costWood = bin.costWood;
				this.costIron = bin.costIron;
				this.costFood = bin.costFood;
				this.costStone = bin.costStone;
				this.costSilver = bin.costSilver;
				this.costGold = bin.costGold;
				cost.Add(CommonConstants.items[2002], bin.costWood);
				cost.Add(CommonConstants.items[2003], bin.costStone);
				cost.Add(CommonConstants.items[2004], bin.costIron);
				cost.Add(CommonConstants.items[2005], bin.costFood);
				cost.Add(CommonConstants.items[2008], bin.costSilver);
				cost.Add(CommonConstants.items[2001], bin.costGold);

				this.productivityAmount = bin.productivityAmount;

				this.image = bin.image;
				this.imageBig = bin.imageBig;
				this.image_pressed = bin.image_pressed;
				this.description = bin.description;
                this.description_add = bin.description_add;
				this.bonuses = bin.bonuses;

				this.rating = bin.rating;
				this.binName = bin.binName;
			}
		}

		public virtual bool isLastLevel()
		{
			// Stops at the first room of this type with a higher level, so the result is false as
			// soon as any such room exists and true only when none does.
			int maxLevel = level;
			foreach (Room r in GameState.rooms.Values)
			{
				if (r.type == type && r.level > level)
				{
					maxLevel = r.level;
					break;
				}
			}
			if (level < maxLevel)
			{
				return false;
			}
			return true;
		}

		public bool isOnlyForGold()
		{
			// costGold is not checked, so a room with no cost at all also counts as gold-only.
			if(costFood == 0 && costWood == 0 && costIron == 0 && costStone == 0 && costSilver == 0){
				return true;
			}

			return false;
		}

		/// <summary>
		/// Возвращает следующий уровень комнаты данного типа из {@link GameState#rooms}, или {@code null}, если его нет 
		/// </summary>
		public virtual Room NextLevel
		{
			get
			{
				// Matches only level + 1 exactly; a gap in the levels gives null.
				foreach (Room r in GameState.rooms.Values)
				{
					if (r.type == type && r.level == level + 1)
					{
						return r;
					}
				}
				return null;
			}
		}

		public virtual int getRoomTime()
		{
			CommonConstants.ProductivityType productType = CommonConstants.productivityType.get(5);
			int productValue = GameState.currentCity.productivity[productType];
			// productValue is treated as an hourly amount and divided by 3600 to get a per-second
			// rate. For example, productivityAmount 7200 with productValue 1800 gives 7200 / 0.5 =
			// 14400, truncated to int.
			return (int)(this.productivityAmount / (productValue / 3600f));
		}

		public class Restriction
		{

			public int id;
			public int roomId;
			public int type;
			public int value;

			public int needType;
			public int needLevel; // pair from value

			internal Restriction(Com.synelix.proto.InfoRoomRestriction p)
			{
				id = p.Id;
				roomId = p.RoomId;
				type = p.Type;
				value = p.Value;

				// value packs type * 100 + level, so 1203 gives needType 12 and needLevel 3.
				needType = value/100;
				needLevel = value%100;
			}
		}

		/// <summary>
		/// Проверка требований к комнате </summary>
		/// <returns> Возвращает список недостающих комнат нужного уровня. </returns>
		public virtual List<Room> checkRestrictions()
		{
			List<Room> retVal = new List<Room>();
			// Every restriction is treated as a room requirement, whatever its type. It is met by
			// any current-city room of the needed type at that level or higher.
			foreach (Restriction p in restrictions)
			{
				bool hasRoom = false;
				foreach (Room room in GameState.currentCity.rooms.Values)
				{
					if (room.type == p.needType && room.level >= p.needLevel)
					{
						hasRoom = true;
						break;
					}
				}

				if (!hasRoom)
				{
					// For an unmet requirement, the template room at exactly the needed level is
					// reported; if no template has that level, nothing is added.
					foreach (Room room in GameState.rooms.Values)
					{
						if (room.type == p.needType && room.level == p.needLevel)
						{
							retVal.Add(room);
							break;
						}
					}
				}

			}

			return retVal;
		}


		public List<string> getRestrictionString()
		{
		    List<string> retVal = new List<string>();
			foreach (Restriction p in restrictions)
			{
			    // Only types 1, 4 and 5 produce text; all other types are skipped.
			    switch (p.type)
			    {
                    case 1:
			            BuildingInfo buildingNeed = CommonHelper.getBuildingInfoByLevelAndType(p.needLevel, p.needType);
			            BuildingInfo buildingSelf = CommonHelper.getCityBuildingByType(p.needType).getBuildingInfo();
                        // A building entry is added only when both lookups succeed and the
                        // required level exceeds the city's current building level.
                        if (buildingNeed != null && buildingSelf != null && buildingNeed.level > buildingSelf.level)
			            {
			                retVal.Add(buildingNeed.buildingName + " " + string.Format(TextConstants.TH_LEVEL(), buildingNeed.level.ToString()));
			            }
			            break;
			        case 5:
			            Science skeinceResr = Science.getScienceByLevelAndType(p.needLevel, p.needType);
			            // Science requirements are always listed, with no check of the current
			            // level.
			            retVal.Add(skeinceResr.name + " " + string.Format(TextConstants.TH_LEVEL(), skeinceResr.level.ToString()));
			            break;
                    case 4:
			            // Uses the same test as checkRestrictions, but produces the room's name
			            // and level as text.
			            bool hasNeedRoom = false;
			            foreach (Room room in GameState.currentCity.rooms.Values)
			            {
			                if (room.type == p.needType && room.level >= p.needLevel)
			                {
			                    hasNeedRoom = true;
			                    break;
			                }
			            }

			            if (!hasNeedRoom)
			            {
			                foreach (Room room in GameState.rooms.Values)
			                {
			                    if (room.type == p.needType && room.level == p.needLevel)
			                    {
			                        retVal.Add(room.name + " " + string.Format(TextConstants.TH_LEVEL(), room.level.ToString()));
			                        break;
			                    }
			                }
			            }
			            break;
			    }


			}
		    return retVal;
		}
	}
}
