/*
 * Starts a research on the map object that getObjectPositionByType(27) returns; if the lookup
 * gives null, the click does nothing.
 */
namespace feudals2
{
    public class IStartUpgradeUnitClick : IClick
    {
        Research research;

        public IStartUpgradeUnitClick(Research research)
        {
            this.research = research;
        }

        public void onClick()
        {
            ObjectPosition objectToAssemble = VisibleMap.instance().objects.getObjectPositionByType(27);
            if (objectToAssemble != null)
                PostHelper.startResearch(objectToAssemble.id, research.id);
        }
    }
}
