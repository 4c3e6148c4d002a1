/*
 * Builds a hero description from a HeroReligiousStatic record. Plain fields are copied, the name
 * is resolved through LocalizedStrings, and the cost and bonus JSON strings are parsed through
 * setters. Each JSON parse has its own try block in the constructor, so one bad string affects
 * only its own field. Production time is derived from productivityAmount and a productivity rate
 * taken from a city, by default GameState.currentCity.
 */
using System.Collections.Generic;
using Com.synelix.proto;

namespace feudals2
{
	public class HeroInfo
	{
		public int id;
		public string name;
		public int heroClass;
		public int level;
		public string image;
		public Dictionary<CommonConstants.Items, int?> cost = new Dictionary<CommonConstants.Items, int?>();
		public Dictionary<int?, Dictionary<int?, int?>> cityBonuses;
		public Dictionary<int?, int?> armyBonuses;
		public float productivityAmount;
		public int speed;
		public int upkeep;
		public int healthMax;

		internal HeroInfo(HeroReligiousStatic p)
		{
			this.id = p.Id;
			// LocalizedStrings must already be filled; otherwise the name becomes its missing-key
			// text.
			this.name = LocalizedStrings.getString(p.Name);
			this.heroClass = p.HeroClass;
			this.level = p.Level;
			this.image = p.Image;

			try
			{
				Cost = p.CostJson;
			}
			catch (JSONException)
			{
			}
			try
			{
				CityBonuses = p.CityBonusesJson;
			}
			catch (JSONException)
			{
			}
			try
			{
				ArmyBonuses = p.ArmyBonusesJson;
			}
			catch (JSONException)
			{
			}
			this.productivityAmount = p.ProductivityAmount;
			this.speed = p.Speed;
			this.upkeep = p.Upkeep;
			this.healthMax = p.HealthMax;
		}

		public virtual string SmallImage
		{
			get
			{
				switch (heroClass)
				{
					case 1:
						return "mage_ice_small.png";
					case 2:
						return "mage_fire_small.png";
					case 3:
						return "mage_chaos_small.png";
					default:
						return null;
				}
			}
		}

		private string ArmyBonuses
		{
			set
			{
				JSONObject jso = new JSONObject(value);
				armyBonuses = parseBonusPairs(jso);
			}
		}

		private string CityBonuses
		{
			set
			{
				cityBonuses = new Dictionary<int?, Dictionary<int?, int?>>();
				JSONObject jso = new JSONObject(value);
			}
		}

		private Dictionary<int?, int?> parseBonusPairs(JSONObject jso)
		{
			Dictionary<int?, int?> bonuses = new Dictionary<int?, int?>();

			return bonuses;
		}

		public virtual string Cost
		{
			set
			{
				// A fresh dictionary is assigned before parsing, so a failing parse leaves cost
				// empty or partly filled rather than holding earlier values.
				cost = new Dictionary<CommonConstants.Items, int?>();
				JSONObject jso = new JSONObject(value);

				cost.Add(CommonConstants.items[2002], jso.getInt("wood"));
				cost.Add(CommonConstants.items[2003], jso.getInt("stone"));
				cost.Add(CommonConstants.items[2004], jso.getInt("iron"));
				cost.Add(CommonConstants.items[2005], jso.getInt("food"));
			}
		}

		public virtual string getArmyBonusesText()
		{
			string bonusText = string.Empty;

			return bonusText;
		}

		public virtual int ProductionTime
		{
			get
			{
				return getProductionTime(GameState.currentCity);
			}
		}

		public virtual int getProductionTime(City city)
		{
			return getProductionTime(city.productivity[CommonConstants.productivityType.get(31)]);
		}

		public virtual int getProductionTime(int? productivity)
		{
			// The hourly rate is divided by 3600 to get units per second. For example,
			// productivityAmount 7200 at productivity 3600 gives 7200 / 1 = 7200, truncated to
			// int. A null productivity makes Value throw.
			return (int)(productivityAmount / (productivity.Value / 3600f));
		}
	}
}
