/*
 * expireTime is in seconds. With over a day left, it fires one day before expiry; with over four
 * minutes left, four minutes from now; otherwise at construction.
 */
namespace feudals2
{
	public class RoomBonusDayRemain : GameEvent
	{
		public RoomBonusDayRemain(long expireTime)
		{
			long rTime = expireTime * 1000 - ServerTimer.getCurrentServerTime();
			if (rTime > 24 * 60 * 60 * 1000)
			{
				finishTime = (expireTime - 24 * 60 * 60) * 1000;
			}
			else if (rTime > 4 * 60 * 1000)
			{
				finishTime = ServerTimer.getCurrentServerTime() + 4 * 60 * 1000;
			}
		}

		public override void execute()
		{
		}
	}
}
