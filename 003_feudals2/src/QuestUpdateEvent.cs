/*
 * Due at once and repeats endlessly: each run requests user quests, and GameWorker requeues it
 * 30,000 ms later.
 */
namespace feudals2
{
	public class QuestUpdateEvent : GameEvent
	{
		public QuestUpdateEvent()
		{
			finishTime = ServerTimer.getCurrentServerTime();
			repeatCount = -1;
			repeatTimeout = 30000;
		}

		public override void execute()
		{
			PostHelper.getUserQuests();
		}
	}
}
