/*
 * Science ids by name; only the hideout-building science, id 1, is listed.
 */
namespace feudals2
{
    public enum ScienceName
    {
        HIDEOUT_BUILD = 1
    }
}
