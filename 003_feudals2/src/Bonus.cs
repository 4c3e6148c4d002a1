/*
 * A bonus of some type and amount, built either from a subscription's protobuf record or from a
 * bare type and amount.
 */
namespace feudals2
{
	/// <summary>
	/// Бонус: тип (GameState.dicBonusTypes) и величина </summary>
	public class Bonus
	{
		public int id;
		public int subscriptionId;
		public int bonusType;
		public float bonusAmount;

		internal Bonus(Com.synelix.proto.SubscriptionBonus p)
		{
			id = p.Id;
			subscriptionId = p.SubscriptionId;
			bonusType = p.BonusType;
			bonusAmount = p.BonusAmount;
		}

		/// <summary>
		/// With this constructor, id and subscriptionId stay 0.
		/// </summary>
		public Bonus(int bonusType, float bonusAmount)
		{
			this.bonusType = bonusType;
			this.bonusAmount = bonusAmount;
		}
	}
}
