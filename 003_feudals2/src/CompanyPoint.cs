using System.Collections.Generic;

namespace feudals2 {
	/// <summary>
	/// Ponto de companhia.
	/// </summary>
	public class CompanyPoint {
		/// <summary>
		/// The identifier.
		/// </summary>
		public int id;
		/// <summary>
		/// The name.
		/// </summary>
		public string name;
		/// <summary>
		/// The name of the deffencer.
		/// </summary>
		public string deffencer_name;
		/// <summary>
		/// The region.
		/// </summary>
		public int region;
		/// <summary>
		/// The pvp probability.
		/// </summary>
		public float pvp_probability;
		/// <summary>
		/// The position x.
		/// </summary>
		public int pos_x;
		/// <summary>
		/// The position y.
		/// </summary>
		public int pos_y;
		/// <summary>
		/// The avatar.
		/// </summary>
		public string avatar;
		/// <summary>
		/// The minimum time.
		/// </summary>
		public int min_time;
		/// <summary>
		/// The max time.
		/// </summary>
		public int max_time;
		/// <summary>
		/// The premium award.
		/// </summary>
		public int premium_award;
		/// <summary>
		/// The image.
		/// </summary>
		public string image;

		/// <summary>
		/// Is PVP?
		/// </summary>
		public int isPvp;
		/// <summary>
		/// Tempo do primeiro ataque.
		/// </summary>
		public long firstAttackTime;
		/// <summary>
		/// Tempo do ultimo ataque.
		/// </summary>
		public long lastAttackTime;
		/// <summary>
		/// Oponent Id.
		/// </summary>
		public int opponentId;
		/// <summary>
		/// The troops.
		/// </summary>
		public List<Troop> troops;
		/// <summary>
		/// The item.
		/// </summary>
		public PremiumItem item;

		/// <summary>
		/// Initializes a new instance of the <see cref="feudals2.CompanyPoint"/> class.
		/// </summary>
		/// <param name="jso">JSO.</param>
		public CompanyPoint (JSONObject jso)
		{
			id = jso.getInt ("point_id");
			isPvp = jso.getInt ("is_pvp");
			firstAttackTime = jso.getLong ("first_attack_time");
			lastAttackTime = jso.getLong ("last_attack_time");
			opponentId = jso.getInt ("opponent_id");

			var _arrTroops = jso.getJSONArray ("troops");
			troops = new List<Troop> ();
			if (_arrTroops != null) {
				for (int i = 0; i < _arrTroops.length(); ++i) {
					JSONObject _troop = _arrTroops.getJSONObject (i);
					troops.Add(new Troop(_troop.getInt("troop_id"), _troop.getInt("troop_count")));
				}
			}
			CompanyPoint _cPoint = GameState.companyPoints [id];
			name = _cPoint.name;

			if (!jso.isNull ("user_name")) {
				deffencer_name = jso.getString ("user_name");
			} else {
				deffencer_name = _cPoint.deffencer_name;
			}
			region = _cPoint.region;
			pvp_probability = _cPoint.pvp_probability;
			pos_x = _cPoint.pos_x;
			pos_y = _cPoint.pos_y;
			if (isPvp == 1) {
				if (!jso.isNull ("user_avat")) {
					avatar = string.Format ("avatar_{0}_circle", jso.getInt ("user_avat"));
				} else {
					avatar = string.Format ("avatar_{0}_circle", 1);
				}
			} else {
				avatar = _cPoint.avatar;
			}
			min_time = _cPoint.min_time;
			max_time = _cPoint.max_time;
			premium_award = _cPoint.premium_award;
			item = GameState.dicPremiumItems [premium_award];
			image = _cPoint.image;
		}

		internal CompanyPoint (Com.synelix.proto.CompanyPoints m)
		{
			id = m.Id;
			name = LocalizedStrings.getString (m.Name);
			deffencer_name = LocalizedStrings.getString (m.DeffencerName);
			region = m.Region;
			pvp_probability = m.PvpProbability;
			pos_x = m.PosX;
			pos_y = m.PosY;
			avatar = m.Avatar;
			min_time = m.MinTime;
			max_time = m.MaxTime;
			premium_award = m.PremiumAward;
			image = m.Image;
		}
	}
}
