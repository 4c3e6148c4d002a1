namespace feudals2
{
    public class Constant
    {
        public class Quest
        {
            // y of the first regular quest card in QuestControl
            public const int REGULAR_QUEST_Y = 230;
        }

        public class Post
        {
            // clan rank of the leader and post of the chief (PublicPurseControl: rang == 10 || post == 1)
            public const int CLAN_ELDER_RANGE = 10;
            public const int CHIEF_ID = 1;
        }
    }
}
