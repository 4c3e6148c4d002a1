namespace feudals2
{
    public class Navigation
    {
        // categories of PremiumControl; a room short of resources opens the resources category
        public enum Tag
        {
            ROOM = PremiumControl.CATEGORY_RESOURCES
        }
    }
}
