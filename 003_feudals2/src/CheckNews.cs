/*
 * Queue event due at the given time; execute does nothing.
 */
namespace feudals2
{
	public class CheckNews : GameEvent
	{
		public CheckNews(long finishTime) : base(finishTime)
		{
		}

		public override void execute()
		{
		}
	}
}
