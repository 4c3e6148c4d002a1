namespace feudals2
{
    public class React
    {
        // activity counters of ViewPortBottom.updateActivitiesCount: 1 building/rooms, 3 science/research, 6 units
        public class EnumCityAction
        {
            public const int ROOM_BUILD = 1;
            public const int RESEARCH = 3;
            public const int ARMY_RECRUITMENT = 6;
        }
    }
}
