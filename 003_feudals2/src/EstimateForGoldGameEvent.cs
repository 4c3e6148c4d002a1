/*
 * Each run enqueues a new instance due 900,000 ms (15 minutes) later, so it keeps recurring after
 * its first scheduling.
 */
namespace feudals2
{
	public class EstimateForGoldGameEvent : GameEvent
	{
		public EstimateForGoldGameEvent(long time) : base(ServerTimer.getCurrentServerTime() + time)
		{
		}

		public override void execute()
		{
			if (!((GameState.showEstimateForGold == 0) || (GameState.showEstimateForGoldForCurrentuser == false)))
			{
			}
			EstimateForGoldGameEvent newEvent = new EstimateForGoldGameEvent(15 * 60 * 1000);
			EventQueue.instance().Enqueue(newEvent);
		}

	}
}
