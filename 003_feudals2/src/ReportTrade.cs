/*
 * Builds a trade report from JSON text or from an already parsed JSONObject. It copies sender and
 * receiver identities, six resource amounts, tax, the market flag, avatars and city coordinates
 * into public fields. Each value is taken only when its key is present and non-null, so a sparse
 * report leaves the other fields at their defaults. Names and logins pass through
 * CommonHelper.translitString before they are stored, and printSelf writes most fields to the log.
 */
namespace feudals2
{
	using System;
	using UnityEngine;

	public class ReportTrade : feudals2.IReportDetail
	{
		public  string senderCityName;
		public  string senderLogin;
		public  string receiverCityName;
		public  string receiverLogin;
		public  int senderAvatar;
		public  int recieverAvatar;
		public  int fromMarket;

		// Ресурсы
		public  int wood;

		public  int stone;

		public  int iron;

		public  int food;

		public  int essence;

		public  int silver;

		// Налог
		public  double tax;

		// Тип отправителя
		public const int USER_TYPE_SELLER = 1;

		public const int USER_TYPE_BUYER = 2;

		/// <summary>
		/// Both coordinate vectors stay at (0,0) unless the matching packed coordinate key is
		/// supplied.
		/// </summary>
		public  Vector2 senderCityCoord = new Vector2();

		public  Vector2 recieverCityCoord = new Vector2();

		/// <summary>
		/// ID города отправителя </summary>
		public  int senderCityId;

		/// <summary>
		/// ID пользователя отправителя </summary>
		public  int senderUserId;

		/// <summary>
		/// ID города получателя </summary>
		public  int receiverCityId;

		/// <summary>
		/// ID пользователя получателя </summary>
		public  int receiverUserId;

		/// <summary>
		/// Parses the text into a JSONObject and hands it to the other constructor, so both paths
		/// fill the fields in the same way.
		/// </summary>
		public ReportTrade(string strDetail) : this(new JSONObject(strDetail))
		{
		}

		public ReportTrade(JSONObject jsonTrade)
		{
			// Every field below follows the same pattern: it is assigned only when isNull reports
			// false for its key, and otherwise keeps 0, null or an empty vector.
			if (!jsonTrade.isNull("sender_city_id"))
			{
				this.senderCityId = jsonTrade.getInt("sender_city_id");
			}
			if (!jsonTrade.isNull("sender_city_name"))
			{
				// Names and logins are stored transliterated, not as received.
				this.senderCityName = CommonHelper.translitString(jsonTrade.getString("sender_city_name"));
			}
			if (!jsonTrade.isNull("sender_user_id"))
			{
				this.senderUserId = jsonTrade.getInt("sender_user_id");
			}
			if (!jsonTrade.isNull("sender_login"))
			{
				this.senderLogin = CommonHelper.translitString(jsonTrade.getString("sender_login"));
			}
			if (!jsonTrade.isNull("receiver_city_id"))
			{
				this.receiverCityId = jsonTrade.getInt("receiver_city_id");
			}
			if (!jsonTrade.isNull("receiver_city_name"))
			{
				this.receiverCityName = CommonHelper.translitString(jsonTrade.getString("receiver_city_name"));
			}
			if (!jsonTrade.isNull("receiver_user_id"))
			{
				this.receiverUserId = jsonTrade.getInt("receiver_user_id");
			}
			if (!jsonTrade.isNull("receiver_login"))
			{
				this.receiverLogin = CommonHelper.translitString(jsonTrade.getString("receiver_login"));
			}
			if (!jsonTrade.isNull("wood"))
			{
				this.wood = jsonTrade.getInt("wood");
			}
			if (!jsonTrade.isNull("stone"))
			{
				this.stone = jsonTrade.getInt("stone");
			}
			if (!jsonTrade.isNull("iron"))
			{
				this.iron = jsonTrade.getInt("iron");
			}
			if (!jsonTrade.isNull("food"))
			{
				this.food = jsonTrade.getInt("food");
			}
			if (!jsonTrade.isNull("essence"))
			{
				this.essence = jsonTrade.getInt("essence");
			}
			if (!jsonTrade.isNull("silver"))
			{
				this.silver = jsonTrade.getInt("silver");
			}
			if (!jsonTrade.isNull("tax"))
			{
				// Tax is the only value read as a double; the resource amounts are integers.
				this.tax = jsonTrade.getDouble("tax");
			}
			if (!jsonTrade.isNull("from_market"))
			{
				this.fromMarket = jsonTrade.getInt("from_market");
			}
			if (!jsonTrade.isNull("sender_avatar"))
			{
				this.senderAvatar = jsonTrade.getInt("sender_avatar");
			}
			// These keys use the reciever_ spelling rather than receiver_, so the JSON must use
			// that exact form or the fields keep their defaults.
			if (!jsonTrade.isNull("reciever_avatar"))
			{
				this.recieverAvatar = jsonTrade.getInt("reciever_avatar");
			}
			if (!jsonTrade.isNull("sender_city_coord"))
			{
				// The coordinate is packed into one integer as y * 10000 + x; for example, 1230456
				// gives y = 123 and x = 456. Integer division and remainder keep both parts whole.
				int coord = jsonTrade.getInt("sender_city_coord");
				senderCityCoord.y = coord / 10000;
				senderCityCoord.x = coord % 10000;
			}
			if (!jsonTrade.isNull("reciever_city_coord"))
			{
				int coord = jsonTrade.getInt("reciever_city_coord");
				recieverCityCoord.y = coord / 10000;
				recieverCityCoord.x = coord % 10000;
			}
		} 

		/// <summary>
		/// Logs identities, resources, tax and the market flag under their field names; avatars and
		/// coordinates are not written.
		/// </summary>
		public virtual void printSelf()
		{
			Log.i("ReportTrade", "------");
			Log.i("senderCityId", System.Convert.ToString(senderCityId));
			Log.i("senderCityName", senderCityName);
			Log.i("senderUserId", System.Convert.ToString(senderUserId));
			Log.i("senderLogin", senderLogin); 
			Log.i("receiverCityId", System.Convert.ToString(receiverCityId));
			Log.i("receiverCityName", receiverCityName);
			Log.i("receiverUserId", System.Convert.ToString(receiverUserId));
			Log.i("receiverLogin", receiverLogin);  
			Log.i("wood", System.Convert.ToString(wood));
			Log.i("stone", System.Convert.ToString(stone));
			Log.i("iron", System.Convert.ToString(iron));
			Log.i("food", System.Convert.ToString(food));
			Log.i("essence", System.Convert.ToString(essence));
			Log.i("silver", System.Convert.ToString(silver));
			Log.i("tax", System.Convert.ToString(tax));
			Log.i("fromMarket", System.Convert.ToString(fromMarket));
		} 

	}
}
