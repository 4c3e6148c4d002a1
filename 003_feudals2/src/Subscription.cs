/*
 * Converts a protocol subscription message into a client model: the name and description are
 * resolved through LocalizedStrings, the description with its one parameter, and the other fields
 * are copied unchanged. The bonuses list starts empty here.
 */
using System;
using System.Collections.Generic;
using Com.synelix.proto;

namespace feudals2 {
	public class Subscription {

		internal Subscription(Com.synelix.proto.Subscription p) {
			id = p.Id;
			name = LocalizedStrings.getString(p.Name);
			cost = p.Cost;
			description = LocalizedStrings.getString(p.Description, p.DescriptionParam1);
			length = p.Length;
			type = p.Type;
			canBuy = p.CanBuy;
			marketingType = p.MarketingType;
			image = p.Image;
		}

		public int id;

		public string name;

		public int cost;

		public string description;

		public int length;

		public int type;

		public bool canBuy;

		public int marketingType;

		public string image;

		public List<Bonus> bonuses = new List<Bonus>();
	}
}
