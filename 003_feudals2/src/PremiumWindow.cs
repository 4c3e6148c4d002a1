/*
 * The premium-items show type takes its numeric value from AnimatedControlWithHeader's fade-in
 * constant.
 */
namespace feudals2
{
    public class PremiumWindow
    {
        public enum ShowType
        {
            PREMIUM_ITEMS = AnimatedControlWithHeader.SHOW_FADE_IN
        }
    }
}
