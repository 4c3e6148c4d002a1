namespace feudals2
{

    public class DelayedAccomplishConditionEvent : GameEvent
    {
        /// <summary>
        /// Condition block to accomplish
        /// </summary>
        internal QCConditionBlock condBlock;

        /// <summary>
        /// Name of the quest
        /// </summary>
        internal string questName;

        /// <summary>
        /// Name of the condition
        /// </summary>
        internal string condName;

        /// <summary>
        /// Constructor with delay in seconds
        /// </summary>
        public DelayedAccomplishConditionEvent(int delay, QCConditionBlock cb)
            : base(ServerTimer.getCurrentServerTime() + delay * 1000L)
        {
            condBlock = cb;
            questName = cb.getQuestBlock().getName();
            condName = cb.getName();
        }

        public override void execute()
        {
            if (condBlock == null)
            {
                condBlock = QuestEventHandler.getConditionByName(questName, condName);
            }
            if (condBlock != null && !condBlock.isAccomplishment())
            {
                condBlock.setAccomplishmented();
            }
        }
    }
}
