/*
 * Unlinks a quest condition, given by its hash, from the two lookup maps in QuestEventHandler. It
 * removes the hash from the entries keyed by each event and each condition that its need block and
 * its sub need block require.
 */
namespace feudals2
{
    using System;

    public class DeletingConditionLink : GameEvent
    {
        /// <summary>
        /// Only stores the hash and both blocks; the unlinking happens when the event runs.
        /// </summary>
        public DeletingConditionLink(int qchash, QCNeed needBlock, QCNeed subNeedBlock) : base(1L, 0L, 0L)
        {
            this.qchash = qchash;
            this.needBlock = needBlock;
            this.subNeedBlock = subNeedBlock;
        }

        /// <summary>
        /// The removal runs first for needBlock, then for subNeedBlock. A null block, a null id
        /// list, a key missing from the map, or a hash missing from that key's collection is simply
        /// skipped.
        /// </summary>
        public override void execute()
        {
            if (needBlock != null)
            {
                if (needBlock.getNeededEvents() != null)
                {
                    // For each required event id, for example 7, the hash is taken out of
                    // eventsToQuestCondition[7]. The key itself stays in the map even when its
                    // collection ends up empty.
                    foreach (int numx in needBlock.getNeededEvents())
                    {
                        if (QuestEventHandler.eventsToQuestCondition.ContainsKey(numx))
                        {
                            if (QuestEventHandler.eventsToQuestCondition[numx].Contains(qchash))
                            {
                                QuestEventHandler.eventsToQuestCondition[numx].Remove(qchash);
                            }
                        }
                    }
                }
                if (needBlock.getNeededConditions() != null)
                {
                    // Required condition ids are handled the same way in
                    // conditionToQuestCondition, so this hash is no longer listed under any
                    // condition the block depends on.
                    foreach (int numx2 in needBlock.getNeededConditions())
                    {
                        if (QuestEventHandler.conditionToQuestCondition.ContainsKey(numx2))
                        {
                            if (QuestEventHandler.conditionToQuestCondition[numx2].Contains(qchash))
                            {
                                QuestEventHandler.conditionToQuestCondition[numx2].Remove(qchash);
                            }
                        }
                    }
                }
            }
            // The ids of the sub need block are removed from the same two maps under the same
            // hash.
            if (subNeedBlock != null)
            {
                if (subNeedBlock.getNeededEvents() != null)
                {
                    foreach (int numx3 in subNeedBlock.getNeededEvents())
                    {
                        if (QuestEventHandler.eventsToQuestCondition.ContainsKey(numx3))
                        {
                            if (QuestEventHandler.eventsToQuestCondition[numx3].Contains(qchash))
                            {
                                QuestEventHandler.eventsToQuestCondition[numx3].Remove(qchash);
                            }
                        }
                    }
                }
                if (subNeedBlock.getNeededConditions() != null)
                {
                    foreach (int numx2 in subNeedBlock.getNeededConditions())
                    {
                        if (QuestEventHandler.conditionToQuestCondition.ContainsKey(numx2))
                        {
                            if (QuestEventHandler.conditionToQuestCondition[numx2].Contains(qchash))
                            {
                                QuestEventHandler.conditionToQuestCondition[numx2].Remove(qchash);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hash of the quest condition to unlink
        /// </summary>
        internal int qchash;

        /// <summary>
        /// Need block of the condition
        /// </summary>
        internal QCNeed needBlock;

        /// <summary>
        /// Sub need block of the condition
        /// </summary>
        internal QCNeed subNeedBlock;
    }
}
