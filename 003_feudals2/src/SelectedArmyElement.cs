/*
 * Pairs a troop with selection counts; the constructor sets only the maximum, so minCount and
 * curCount start at zero.
 */
namespace feudals2
{
    public class SelectedArmyElement
    {
        public Troop troop;
        public int maxCount;
        public int minCount;
        public int curCount;
        public SelectedArmyElement(Troop troop, int maxCount)
        {
            this.troop = troop;
            this.maxCount = maxCount;
        }
    }
}
