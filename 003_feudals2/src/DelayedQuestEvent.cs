/*
 * Holds a quest event and hands it to QuestEventHandler once its delay is over, unless a fixed
 * marker condition of that event's quest is already accomplished by then.
 */
namespace feudals2
{

    public class DelayedQuestEvent : GameEvent
    {
        /// <summary>
        /// Parameters to create QuestEvent
        /// </summary>
        internal QuestEvent qev;

        /// <summary>
        /// Constructor with delay in seconds
        /// </summary>
        public DelayedQuestEvent(long delay, int eventType, int eventSubType,
                                 string param2, string param3,
                                 object param4, string param5, string param6)
            : base(ServerTimer.getCurrentServerTime() + delay * 1000L)
        {
            // Packs the separate parameters into one QuestEvent now. The shorter overload chains
            // here with param5 and param6 set to null.
            qev = new QuestEvent(eventType, eventSubType, param2, param3, param4, param5, param6);
        }

        /// <summary>
        /// Constructor with delay in seconds
        /// </summary>
        public DelayedQuestEvent(long delay, int eventType, int eventSubType, string param2, string param3, object param4)
            : this(delay, eventType, eventSubType, param2, param3, param4, null, null)
        {

        }

        /// <summary>
        /// Takes a QuestEvent that is already built. The delay is in seconds, so a delay of 5 sets
        /// the due time 5000 ms after the current server time.
        /// </summary>
        public DelayedQuestEvent(long delay, QuestEvent qev)
            : base(ServerTimer.getCurrentServerTime() + delay * 1000L)
        {
            this.qev = qev;
        }

        public override void execute()
        {
            // param2 names the quest. Once its condition "-:_:_:-" is accomplished, the event is
            // dropped instead of handled.
            if (!QuestEventHandler.getConditionByName(qev.param2, "-:_:_:-").isAccomplishment())
            {
                QuestEventHandler.handleEvent(qev);
            }
        }
    }
}
