namespace feudals2
{
    // Getter ids of the clan attack lists (PostHelper 2197..2200, DataLinks)
    public class MessageTemplate
    {
        public const int CLAN_ATTACKS_LIST_FROM_CLAN = 2197;
        public const int CLAN_ATTACKS_LIST_TO_CLAN = 2198;
        public const int TOTAL_CLAN_ATTACKS = 2199;
        public const int CLAN_ATTACKS_LIST_TO_CLAN_HALL = 2200;
    }
}
