/*
 * Queue event for a clan's union science cooldown; the constructor multiplies both given times by
 * 1000 before storing them, and execute does nothing.
 */
namespace feudals2
{
	public class CooldownUnionScienceEvent : GameEvent
	{
		public int clanId;
		public int unionScienceId;
		public long startTime;

		public CooldownUnionScienceEvent(int clanId, int unionScienceId, long startTime, long finishTime)
		{
			this.clanId = clanId;
			this.unionScienceId = unionScienceId;
			this.startTime = startTime * 1000L;
			this.finishTime = finishTime * 1000L;
		}

		public override void execute()
		{
		}
	}
}
