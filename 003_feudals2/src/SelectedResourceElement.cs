/*
 * Pairs an item id with selection counts; minCount and curCount start at zero, since the
 * constructor sets only the id and maximum.
 */
namespace feudals2
{
    public class SelectedResourceElement
    {
        public int itemId; 
        public int maxCount;        
		public int minCount;        
        public int curCount;
        public SelectedResourceElement(int itemId, int maxCount)
        {
            this.itemId = itemId;
            this.maxCount = maxCount;
        }
    }
}
