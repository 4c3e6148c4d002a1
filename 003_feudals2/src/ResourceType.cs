namespace feudals2
{
    // Resources sent to a city (item ids of CommonConstants.items) and the apex resources of the clan's public purse
    public class ResourceType
    {
        public const int WOOD = 2002;
        public const int STONE = 2003;
        public const int IRON = 2004;
        public const int FOOD = 2005;
        public const int BLOOD = 2006;
        public const int SILVER = 2008;
        public const int APEXFOOD = 1;
        public const int APEXSTONE = 2;
        public const int APEXWOOD = 3;
        public const int APEXIRON = 4;
        public const int APEXSILVER = 5;
    }
}
