/*
 * Exposes one static method that takes two strings and returns nothing.
 */
namespace com.synelix.services
{
    public class AppsFlyerHelper
    {
        public static void sendTrackingWithEvent(string s1, string s2)
        {
        }
    }
}
