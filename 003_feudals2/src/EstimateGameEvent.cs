/*
 * Queue event due the given milliseconds from now; execute does nothing.
 */
namespace feudals2
{
	public class EstimateGameEvent : GameEvent
	{
		public EstimateGameEvent(long time):base(ServerTimer.getCurrentServerTime() + time)
		{
		}
		public override void execute()
		{
		}
	}
}
