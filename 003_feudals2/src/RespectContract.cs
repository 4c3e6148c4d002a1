/*
 * Holds one respect deal from its protocol message, with the description localized and the time
 * cost and respect value copied as given.
 */
namespace feudals2
{
	using Com.synelix.proto;

	public class RespectContract
	{
		public  int id;

		public  string description; // описание сделки

		public  int time_cost;

		public  float respect_value; // величина респекта 

		internal RespectContract(Com.synelix.proto.RespectContract p)
		{
			this.id = p.Id;
			this.description = LocalizedStrings.getString(p.Description);
			this.time_cost = p.TimeCost;
			this.respect_value = p.RespectValue;
		}
	}
}
