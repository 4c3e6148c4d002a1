/*
 * Builds one shop premium item from a protocol message, copying its fields, localizing the name
 * and description through LocalizedStrings, and turning each award into an AwardItem. The lookup
 * methods walk the awards in protocol order. Subscription and timer ids are resolved against
 * GameState.dicSubscriptions and GameState.timersList, so those lookups find nothing until the
 * GameState tables are filled.
 */
namespace feudals2
{
	using System.Collections.Generic;

	/// <summary>
	/// Премиум-предмет магазина (DataPack.PremiumItems) и его награды </summary>
	public class PremiumItem
	{
		public int id;
		public string name;
		public string code;
		public string code2;
		public int level;
		public int cost;
		public int costRespect;
		public string icon;
		public string description;
		public int canBuy;

		// категории магазина (1 - предмет в категории)
		public int premium_accelerations;
		public int premium_best;
		public int premium_bonuses;
		public int premium_mercenaries;
		public int premium_resources;
		public int send_army_bonuses;

		public List<AwardItem> awards = new List<AwardItem>();

		internal PremiumItem(Com.synelix.proto.InfoPremiumItem p)
		{
			id = p.Id;
			name = LocalizedStrings.getString(p.Name);
			code = p.Code;
			// A null Code2 becomes an empty string, so code2 is never null.
			code2 = p.Code2 ?? string.Empty;
			level = p.Level;
			cost = p.Cost;
			costRespect = p.CostRespect;
			icon = p.Icon;
			description = LocalizedStrings.getString(p.Description);
			canBuy = p.CanBuy;
			premium_accelerations = p.PremiumAccelerations;
			premium_best = p.PremiumBest;
			premium_bonuses = p.PremiumBonuses;
			premium_mercenaries = p.PremiumMercenaries;
			premium_resources = p.PremiumResources;
			send_army_bonuses = p.SendArmyBonuses;
			foreach (Com.synelix.proto.InfoPremiumAward a in p.Awards)
			{
				// Awards keep the order of p.Awards, and the lookups below rely on that order when
				// they return the first match.
				awards.Add(new AwardItem(a.AwardItemType, a.Id, a.Count));
			}
		}

		/// <summary>
		/// Объект первой награды данного типа: "subscription" - Subscription, "timer" - Timers; иначе null </summary>
		public object getAwardByType(string awardItemType)
		{
			foreach (AwardItem a in awards)
			{
				// Types are matched with exact, case-sensitive string comparison.
				if (a.awardItemType.Equals(awardItemType))
				{
					// If the id of a matching award is missing from the GameState table, the loop
					// goes on to later awards of the same type. Any type other than "subscription"
					// or "timer" always yields null.
					if (awardItemType.Equals("subscription") && GameState.dicSubscriptions.ContainsKey(a.id))
					{
						return GameState.dicSubscriptions[a.id];
					}
					if (awardItemType.Equals("timer") && GameState.timersList.ContainsKey(a.id))
					{
						return GameState.timersList[a.id];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Количество ресурса-награды данного типа, для предметов - их id; 0, если такой награды нет </summary>
		public int getIdOrCountByAwardItemType(string awardItemType)
		{
			foreach (AwardItem a in awards)
			{
				if (a.awardItemType.Equals(awardItemType))
				{
					// A non-zero id wins over the count. An award with id 5 and count 100 returns
					// 5; one with id 0 and count 100 returns 100. Only the first award of the type
					// is used.
					return a.id != 0 ? a.id : a.count;
				}
			}
			return 0;
		}

		/// <summary>
		/// Collects every subscription award whose id is in GameState.dicSubscriptions, in award
		/// order. Unknown ids are skipped, and the result is an empty list, never null, when none
		/// match.
		/// </summary>
		public List<Subscription> getSubscriptionAwardsDescriptionList()
		{
			List<Subscription> list = new List<Subscription>();
			foreach (AwardItem a in awards)
			{
				if (a.awardItemType.Equals("subscription") && GameState.dicSubscriptions.ContainsKey(a.id))
				{
					list.Add(GameState.dicSubscriptions[a.id]);
				}
			}
			return list;
		}

		/// <summary>
		/// Награда: тип ("gold", "food", ..., "subscription", "timer", "mercenaries", "premium_items", "teleport", "rename"), id и количество </summary>
		public class AwardItem
		{
			public string awardItemType;
			public int id;
			public int count;

			public AwardItem(string awardItemType, int id, int count)
			{
				this.awardItemType = awardItemType;
				this.id = id;
				this.count = count;
			}
		}
	}
}
