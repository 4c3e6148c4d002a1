/*
 * Holds a Research and a city. With only a Research, it uses the current city and stays due at
 * construction time; otherwise finishTime is start plus timeToFinish times 1000, so 90 gives start
 * + 90,000.
 */
namespace feudals2
{
	public class ResearchingEvent : GameEvent
	{
		public long startTime;
		public Research research;
		private int cityId;

		public ResearchingEvent(Research research)
		{
			this.research = research;
			this.startTime = ServerTimer.getCurrentServerTime();
			this.cityId = GameState.currentCity.id;
		}

		public ResearchingEvent(Research research, int cityId, long timeToFinish)
		{
			this.research = research;
			this.startTime = ServerTimer.getCurrentServerTime();
			this.finishTime = startTime + (timeToFinish * 1000L);
			this.cityId = cityId;
		}

		public override void execute()
		{
		}
	}
}
