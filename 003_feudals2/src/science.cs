namespace feudals2
{
	using System;
	using System.Collections.Generic;

	using Com.synelix.proto;

	/// <summary>
	/// Класс описывает Науки </summary>
	public class Science
	{

		/// <summary>
		/// ID науки </summary>
		public  int id;

		/// <summary>
		/// ID типа науки </summary>
		public  int type;

		/// <summary>
		/// Level науки </summary>
		public  int level;

		/// <summary>
		/// Название науки </summary>
		public  string name;

		// Стоимость науки
		public  int costWood;

		public  int costIron;

		public  int costFood;

		public  int costStone;

		public  int costGold;

		public  int costSilver;

		/// <summary>
		/// Период выполнения науки при максимальном уровне производительности </summary>
		public  float productivityAmount;

		/// <summary>
		/// картинка </summary>
		public  string image;

		public  string imageBig;

		public  string image_pressed;

		/// <summary>
		/// Описание </summary>
		public  string description;

		public  string description_param;

		/// <summary>
		/// Вторичное описание </summary>
		public  string description2;

		/// <summary>
		/// Группа науки (военная, обшая) </summary>
		public  int group_type;

		/// <summary>
		/// Необходимый уровень университета для проведения </summary>
		public  int university_level;

		/// <summary>
		/// Ограничения доступа к науке </summary>
		public  List<Restriction> restrictions = new List<Restriction>();

		/// <summary>
		/// Позиция в дереве </summary>
		public  Point position_in_tree;

		// Состояние элемента списка
		public  int state;

		internal Science(Com.synelix.proto.Science p)
		{
			id = p.Id;
			type = p.Type;
			level = p.Level;
			name = LocalizedStrings.getString(p.Name);
			costWood = p.CostWood;
			costIron = p.CostIron;
			costFood = p.CostFood;
			costStone = p.CostStone;
			costGold = p.CostGold;
			costSilver = p.CostSilver;
			productivityAmount = p.ProductivityAmount;
			image = p.Image;
			// Image variants are derived by suffix, e.g. "mine" gives "mine_big" and
			// "mine_pressed".
			imageBig = p.Image + "_big";
			image_pressed = p.Image + "_pressed";
			description = LocalizedStrings.getString(p.Description, p.DescriptionParam1);
			description_param = p.DescriptionParam1;
			description2 = LocalizedStrings.getString(p.Description2, p.Description2Param1);
			group_type = p.GroupType;
			university_level = p.UniversityLevel;
			// PositionInTree packs two coordinates: x is the value mod 1000 and y is the value
			// divided by 1000, so 12034 gives x = 34, y = 12.
			int x = p.PositionInTree % 1000;
			int y = p.PositionInTree / 1000;
			position_in_tree = new Point(x, y);
		}

		/// <summary>
		/// Конструктор по ID </summary>
		/// <param name="scienceId"></param>
		public Science(int scienceId)
		{
			Science bin = GameState.science[scienceId];
			this.id = bin.id;
			this.type = bin.type;
			this.level = bin.level;
			this.name = bin.name;
			this.costWood = bin.costWood;
			this.costIron = bin.costIron;
			this.costFood = bin.costFood;
			this.costStone = bin.costStone;
			this.costGold = bin.costGold;
			this.costSilver = bin.costSilver;
			this.productivityAmount = bin.productivityAmount;
			this.image = bin.image;
			this.imageBig = bin.imageBig;
			this.image_pressed = bin.image_pressed;
			this.description = bin.description;
			this.description_param = bin.description_param;
			this.description2 = bin.description2;
			// The list is copied so edits here leave the cached entry's list unchanged; the
			// Restriction objects themselves are still shared.
			this.restrictions = new List<Restriction>(bin.restrictions);
			this.group_type = bin.group_type;
			// state is reset rather than copied from the cached entry.
			this.state = 0;

			university_level = bin.university_level;
			position_in_tree = bin.position_in_tree;
		}

		/// <summary>
		/// Функция находит след. уровень в списке наук. Если он не найден, то возвращает null, а значит достигнут предел развития </summary>
		public virtual Science NextLevel
		{
			get
			{
				// Returns the first science of the same type one level up; null means the top
				// level is reached.
				foreach (Science s in GameState.science.Values)
				{
					if (s.type == type && s.level == level + 1)
					{
						return s;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the restrictions that are not met; an empty list means the science is available.
		/// Types other than 5 and 1 are always returned, because open stays false for them.
		/// </summary>
		public virtual List<Restriction> checkRestrictions()
		{
			List<Restriction> retVal = new List<Restriction>();
			foreach (Restriction r in restrictions)
			{
				bool open = false;
				// Type 5 is met when the current city already has a science with the required id.
				if (r.type == 5)
				{
					foreach (Science s in GameState.currentCity.science.Values)
					{
						if (s.id == r.needScienceId)
						{
							open = true;
							break;
						}
					}
				}

				else if (r.type == 1)
				{
					// Type 1 is met by any building of needType at needLevel or higher.
					foreach (ObjectPosition s in GameState.currentCity.buildings)
					{
							MapObject b = s.baseObject;

							if (s.buildingLevel >= r.needLevel && b.type == r.needType)
							{
								open = true;
								break;
							}
					}
				}



				if (!open)
				{
					retVal.Add(r);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Получить работу по типу и уровню из списка работ </summary>
		/// <param name="level"> Уровень работы </param>
		/// <param name="type"> ID типа </param>
		/// <returns> Работа </returns>
		public static Science getScienceByLevelAndType(int level, int type)
		{
			// Returns the first match in enumeration order, or null if none matches.
			foreach (KeyValuePair<int?, Science> entry in GameState.science)
			{
				if (entry.Value.level == level && entry.Value.type == type)
				{
					return entry.Value;
				}
			}
			return null;
		}

		/// <summary>
		/// Время производства данного ресурса </summary>
		/// <param name="cityProductivity"> Производительность города </param>
		/// <returns></returns>
		public virtual int getProccessingTime(int cityProductivity)
		{
			// cityProductivity is divided by 3600 to get a per-second rate, so productivityAmount
			// 7200 at cityProductivity 3600 gives 7200 seconds.
			int productivityTime = (int)(this.productivityAmount / (cityProductivity / 3600f));
			float productivityBonus = GameState.currentCity.getPassiveBuff(18);
			// The passive buff is a fraction that shortens the time: a bonus of 0.25 turns 7200
			// into 5400. The result is truncated to whole seconds.
			productivityTime = (int)(productivityTime * (1 - productivityBonus));

			return productivityTime;
		}

		public virtual int getProccessingTime(City city)
		{
			CommonConstants.ProductivityType productType = CommonConstants.productivityType.get(7);
			return getProccessingTime(city.productivity[productType]);
		}


		public class Restriction
		{

			public int id;
			public int scienceId;
			public int type;
			public int value;

			public int needType;
			public int needLevel;

			public int needScienceId = -1;

			public int needBuildingId = -1;

			internal Restriction(Com.synelix.proto.ScienceRestriction p)
			{
				id = p.Id;
				scienceId = p.ScienceId;
				type = p.RestrictionType;
				value = p.Value;

				needType = p.ValueType;
				needLevel = p.ValueLevel;

				needScienceId = p.NeedScienceId;
				needBuildingId = p.NeedBuildingId;
			}
		}
	}
}
