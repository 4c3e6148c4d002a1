/*
 * The constructor takes a delay from now; each run requests the server version for the API
 * language and enqueues another check 600,000 ms later.
 */
using SynelixFeudals;

namespace feudals2
{
	public class CheckServerApkVersionEvent : GameEvent
	{
		public CheckServerApkVersionEvent(long time) : base(ServerTimer.getCurrentServerTime() + time)
		{
		}

		public override void execute()
		{
			PostHelper.getServerVersion(API.instance.lang);
			CheckServerApkVersionEvent newEvent = new CheckServerApkVersionEvent(10 * 60 * 1000);
			EventQueue.instance().Enqueue(newEvent);
		}
	}
}
