namespace feudals2
{
    // Report types of a battle report (ReportControl: 2 attack, 9 plunder, 10 defence)
    public class ReportType
    {
        public const int ATTACK = 2;
        public const int PLUNDER_ATTACK = 9;
        public const int DEFENCE_WIN = 10;
    }
}
