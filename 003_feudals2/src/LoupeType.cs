namespace feudals2
{
    // Loupe window types: the "type" switch of ControlHelper.openLoupeWindow (Loupe1 ... Loupe8)
    public class LoupeType
    {
        public const int NONE = 0;
        public const int ZOOM_IN = 1;
        public const int NOT_MY_CURRENT_CITY = 2;
        public const int MY_CURRENT_CITY = 3;
        public const int ENEMY_CITY = 4;
        public const int CLAN_CITY = 5;
        public const int FIELD = 6;
        public const int CLAN_HALL_ENEMY = 7;
        public const int CLAN_HALL_MY = 8;
    }
}
