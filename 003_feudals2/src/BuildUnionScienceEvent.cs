/*
 * Queue event for a clan's union science build; countTime, called from the constructor, multiplies
 * startTime and finishTime by 1000, and execute does nothing.
 */
namespace feudals2
{
	public class BuildUnionScienceEvent : GameEvent
	{
		public int clanId;
		public int unionScienceId;
		public long startTime;

		public BuildUnionScienceEvent(int clanId, int unionScienceId, long startTime, long finishTime)
		{
			this.clanId = clanId;
			this.unionScienceId = unionScienceId;
			this.startTime = startTime;
			this.finishTime = finishTime;
			this.countTime();
		}

		public virtual void countTime()
		{
			startTime = startTime * 1000L;
			finishTime = finishTime * 1000L;
		}

		public override void execute()
		{
		}
	}
}
