namespace feudals2
{
    // Getter ids of PostHelper
    public enum PostRequestorType
    {
        getCityResources = 2041,
        getScienceQueue = 2093
    }
}
