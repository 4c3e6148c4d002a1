/*
 * Loads quests from a file chosen by the current language. execute prepares the handler and starts
 * a coroutine, which parses the file, refreshes quest states and checks accomplishments.
 */
namespace feudals2
{
    using System.Collections;

    public class DelayedQuestParserEvent : GameEvent
    {
        /// <summary>
        /// Constructor with total execution time is -1 sec
        /// </summary>
        public DelayedQuestParserEvent(long delay) : base(-1000L)
        {
        }

        public override void execute()
        {
            Log.e("DelayedQuestParserEvent.execute()");
            // loadingQuestsFlag stays true from here until the last step of the coroutine, which
            // runs a frame or more later.
            GameState.loadingQuestsFlag = true;
            Log.e("CommonConstants.SHOULD_LOAD_QUEST");
            QuestEventHandler.initFunctionList();
            Log.e("CommonConstants.LOAD_QUESTS_FROM_FILE");
            API.mainThread.StartCoroutine(loadQuestFile());
        }

        /// <summary>
        /// Loads the quest file.
        /// </summary>
        public IEnumerator loadQuestFile ()
        {
            // Yielding a plain value makes Unity resume this coroutine on a later frame, so
            // parsing runs after execute has returned.
            yield return true;
            QCQuestsParser.parseFile("quests_" + API.instance.lang);
            QuestEventHandler.updateQuestsStates();
            QuestEventHandler.checkAllAccomplishment();
            GameState.loadingQuestsFlag = false;
        }
    }
}
