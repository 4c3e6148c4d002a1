/*
 * Reads a passive bonus from JSON. Each of the three fields stays 0 when its key is null.
 */
namespace feudals2 
{
	public class PassiveBuff
	{
		public int bonusType = 0;
		public float bonusAmount = 0;
		public int specific = 0;
		
		public PassiveBuff(JSONObject jsoInf)
		{
		
			if (!jsoInf.isNull("bonus_type"))
			{
				bonusType = jsoInf.getInt("bonus_type");
			}
			if (!jsoInf.isNull("bonus_amount"))
			{
				bonusAmount = (float) jsoInf.getDouble("bonus_amount");
			}
			if (!jsoInf.isNull("specific"))
			{
				specific = jsoInf.getInt("specific");
			}
		}
	}
}
