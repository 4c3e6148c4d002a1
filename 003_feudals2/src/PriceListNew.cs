/*
 * Keeps one price list per market and fills them from protocol purchase positions. It also holds
 * one static promo list, loaded from server JSON and shared by both markets. Positions must be
 * loaded before promos, because each Promo looks up its position in PLS[0].price while it is being
 * built. updatePriceAtTime then copies the promos active at a given time into each list's
 * CurrentPromos, and the promo getters filter that copy again by the current server time.
 */
namespace feudals2
{
	using System.Collections.Generic;

	/// <summary>
	/// Цены покупок за реальные деньги по магазинам: PLS[0] - Google Play, PLS[1] - Одноклассники </summary>
	public class PriceListNew
	{
		/// <summary>
		/// Only keys 0 and 1 exist. loadPositionsFromProtoList sends GooglePlay positions to 0 and
		/// positions from any other market to 1.
		/// </summary>
		public static Dictionary<int, PriceListNew> PLS = new Dictionary<int, PriceListNew>
		{
			{ 0, new PriceListNew() },
			{ 1, new PriceListNew() }
		};

		/// <summary>
		/// Replaced as a whole by loadPromoWithJso.
		/// </summary>
		private static List<Promo> promos = new List<Promo>();

		// имена SKU магазина, цены которых запрашиваются у магазина
		public List<string> ListForMarket = new List<string>();
		// MPgooglePlay или MPodnoklassniki
		public object Market;
		// позиция (id) -> позиция прайса
		public Dictionary<int, Position> price = new Dictionary<int, Position>();
		/// <summary>
		/// A snapshot set only by updatePriceAtTime.
		/// </summary>
		public List<Promo> CurrentPromos = new List<Promo>();

		public static void loadPositionsFromProtoList(List<Com.synelix.proto.PurchasePosition> list)
		{
			foreach (Com.synelix.proto.PurchasePosition p in list)
			{
				PriceListNew pl = PLS[p.Market == Com.synelix.proto.PurchaseMarket.GooglePlay ? 0 : 1];
				// A later position with the same Id overwrites the earlier one in that market.
				pl.price[p.Id] = new Position(p);
				// Several positions may share a market SKU name. Each name is kept once, in the
				// order it is first seen.
				if (!pl.ListForMarket.Contains(p.MarketSkuName))
				{
					pl.ListForMarket.Add(p.MarketSkuName);
				}
			}
		}

		/// <summary>
		/// Акции из ответа сервера ("mass"); false, если их нет </summary>
		public static bool loadPromoWithJso(JSONObject jso)
		{
			// Without "mass" the previous promos stay unchanged; an empty "mass" array clears
			// them.
			if (!jso.has("mass"))
			{
				return false;
			}
			promos.Clear();
			JSONArray arr = jso.getJSONArray("mass");
			for (int i = 0; i < arr.length(); i++)
			{
				promos.Add(new Promo(arr.getJSONObject(i)));
			}
			return true;
		}

		public static void updatePriceAtTime(long time)
		{
			foreach (PriceListNew pl in PLS.Values)
			{
				// Both markets get the same promos. A promo counts as active when dateStart <=
				// time < dateEnd.
				pl.CurrentPromos = promos.FindAll(x => x.isPromoActive(time));
			}
		}

		public Promo getActivePromoByType(int type)
		{
			List<Promo> list = getAllActivePromosByType(type);
			// Returns the first match in CurrentPromos order, which is the order of the "mass"
			// array, or null when there is none.
			return list.Count > 0 ? list[0] : null;
		}

		public List<Promo> getAllActivePromosByType(int type)
		{
			long now = ServerTimer.getCurrentServerTime();
			// The second time check drops a promo that has ended since the last updatePriceAtTime.
			// A promo that has started since then appears only after the next update.
			return CurrentPromos.FindAll(x => x.promo_type == type && x.isPromoActive(now));
		}

		/// <summary>
		/// Позиция прайса (DataPack.PurchasePositions) </summary>
		public class Position
		{
			public string currentArticul;
			public string marketSkuName;
			public int skuBaseQuantity;
			public int skuAddQuantity;
			public string skuRibbon;
			public float skuOldPrice;
			public float skuNewPrice;
			public int skuPremiumItemId;
			public int skuOldCrystalPrice;
			public int skuNewCrystalPrice;
			// действующая цена
			public float CurPrice;
			public float UEPrice;
			public string Price;

			internal Position(Com.synelix.proto.PurchasePosition p)
			{
				currentArticul = p.SkuName;
				marketSkuName = p.MarketSkuName;
				skuBaseQuantity = p.SkuBaseQuantity;
				skuAddQuantity = p.SkuAddQuantity;
				skuRibbon = p.SkuRibbon;
				skuOldPrice = p.SkuOldPrice;
				skuNewPrice = p.SkuNewPrice;
				skuPremiumItemId = p.SkuPremiumItemId;
				skuOldCrystalPrice = p.SkuOldCrystalPrice;
				skuNewCrystalPrice = p.SkuNewCrystalPrice;
				// The new price is used when it is positive. With new 0 and old 4.99, CurPrice is
				// 4.99, UEPrice is 4.99 and Price is "$" followed by that float.
				CurPrice = skuNewPrice > 0 ? skuNewPrice : skuOldPrice;
				UEPrice = CurPrice;
				Price = "$" + CurPrice;
			}
		}

		/// <summary>
		/// Акция (время - в мс) </summary>
		public class Promo
		{
			public static class Type
			{
				public const int BANK = 1;
			}

			public int promo_type;
			public long dateStart;
			public long dateEnd;
			public bool showPromoInfoWindow;
			public string bankTextLeft;
			public string bankTextRight;
			public string promoShortName;
			public string promoLongName;
			public string promoDescription;
			// позиция прайса, продаваемая по акции
			public Position pocketPosition;

			public Promo(JSONObject jso)
			{
				promo_type = jso.getInt("promo_type");
				// Server values are in seconds and are stored in milliseconds, so 60 becomes
				// 60000.
				dateStart = jso.getLong("date_start") * 1000L;
				dateEnd = jso.getLong("date_end") * 1000L;
				// Only the value 1 turns the window on; a missing key or any other value leaves it
				// off.
				showPromoInfoWindow = jso.has("show_info_window") && jso.getInt("show_info_window") == 1;
				bankTextLeft = jso.has("bank_text_left") ? jso.getString("bank_text_left") : string.Empty;
				bankTextRight = jso.has("bank_text_right") ? jso.getString("bank_text_right") : string.Empty;
				promoShortName = jso.has("short_name") ? jso.getString("short_name") : string.Empty;
				promoLongName = jso.has("long_name") ? jso.getString("long_name") : string.Empty;
				promoDescription = jso.has("description") ? jso.getString("description") : string.Empty;
				// The position is looked up only in the PLS[0] price list. If that id has not been
				// loaded, pocketPosition stays null.
				if (jso.has("position_id") && PLS[0].price.ContainsKey(jso.getInt("position_id")))
				{
					pocketPosition = PLS[0].price[jso.getInt("position_id")];
				}
			}

			public bool isPromoActive(long time)
			{
				// The interval is half-open: a promo with dateEnd 5000 is inactive at time 5000.
				return dateStart <= time && time < dateEnd;
			}
		}
	}
}
