/*
 * Each run creates a copy due 30,000 ms later, stores it in GameState.evMail and enqueues it.
 */
namespace feudals2
{
	public class CheckNewMail : GameEvent
	{
		public CheckNewMail(long finishTime) : base(finishTime)
		{
		}

		public override void execute()
		{
			GameState.evMail = new CheckNewMail(ServerTimer.getCurrentServerTime() + 30000L);
			EventQueue.instance().Enqueue(GameState.evMail);
		}
	}
}
