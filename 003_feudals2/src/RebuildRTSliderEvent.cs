/*
 * Queue event due at the given time; execute does nothing.
 */
namespace feudals2
{
	public class RebuildRTSliderEvent : GameEvent
	{
		public RebuildRTSliderEvent(long finishTime):base(finishTime)
		{
		}


		public override void execute()
		{    
		}
	}
}
