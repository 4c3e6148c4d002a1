/*
 * Holds one quest event: its type, its subtype and the parameters p2 to p6. The shorter
 * constructors chain to the full one and leave the parameters they do not take as null.
 */
namespace feudals2
{
	/// <summary>
	/// Событие для квестов: тип и подтип (код события - тип*1000+подтип, см. QCCompare) и параметры p2..p6 </summary>
	public class QuestEvent
	{
		private int eventType;
		private int eventSubType;

		public string param2;
		public string param3;
		/// <summary>
		/// Unlike the other parameters, this one is typed object.
		/// </summary>
		public object param4;
		public string param5;
		public string param6;

		public QuestEvent(int eventType, int eventSubType, string param2, string param3)
			: this(eventType, eventSubType, param2, param3, null, null, null)
		{
		}

		public QuestEvent(int eventType, int eventSubType, string param2, string param3, object param4, string param5)
			: this(eventType, eventSubType, param2, param3, param4, param5, null)
		{
		}

		public QuestEvent(int eventType, int eventSubType, string param2, string param3, object param4, string param5, string param6)
		{
			this.eventType = eventType;
			this.eventSubType = eventSubType;
			this.param2 = param2;
			this.param3 = param3;
			this.param4 = param4;
			this.param5 = param5;
			this.param6 = param6;
		}

		public int getEventType()
		{
			return eventType;
		}

		public int getEventSubEvent()
		{
			// Type 2 with subtype 3 gives 2003. QCNeed matches this code exactly, and a needed
			// code with subtype 0 matches on the type alone.
			return eventType * 1000 + eventSubType;
		}
	}
}
