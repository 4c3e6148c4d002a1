/*
 * Holds the slash separator string as one shared constant.
 */
namespace feudals2
{
    public class NomalizeConstants
    {
        public const string SLASH = "/";
    }
}
