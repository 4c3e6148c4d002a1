namespace feudals2
{
	using System.Collections.Generic;

	/// <summary>
	/// Что нужно для выполнения условия квеста: выполненные условия и событие (коды тип*1000+подтип; подтип 0 - любой) с проверками параметров </summary>
	public class QCNeed
	{
		private List<int> neededEvents = new List<int>();
		private List<int> neededConditions = new List<int>();
		internal List<QCCompare> compares = new List<QCCompare>();

		public List<int> getNeededEvents()
		{
			return neededEvents;
		}

		public List<int> getNeededConditions()
		{
			return neededConditions;
		}

		/// <summary>
		/// Выполнено ли при текущем событии QuestEventHandler.getFirstQuestEvent() (null - без события) </summary>
		internal bool isTrue()
		{
			foreach (int hash in neededConditions)
			{
				if (!QuestEventHandler.conditions[hash].isAccomplishment())
				{
					return false;
				}
			}
			if (neededEvents.Count == 0)
			{
				return true;
			}
			QuestEvent e = QuestEventHandler.getFirstQuestEvent();
			if (e == null || !neededEvents.Exists(code => code == e.getEventSubEvent() || code % 1000 == 0 && code / 1000 == e.getEventType()))
			{
				return false;
			}
			foreach (QCCompare compare in compares)
			{
				if (compare.isTrueOrFalse() == 0)
				{
					return false;
				}
			}
			return true;
		}
	}
}
