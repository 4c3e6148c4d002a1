/*
 * Click handler that shows the "DestroyBuilding" control for the building position given at
 * construction. It neither hides other controls nor calls PostHelper.
 */
namespace feudals2
{
	internal class IOpenDestroyBuildingClick : IClick
    {
        ObjectPosition building;

        public IOpenDestroyBuildingClick(ObjectPosition building)
        {
            this.building = building;
        }

        public void onClick()
        {
            DestroyBuildingControl control = (DestroyBuildingControl)ControlCollection.getInstance().getNamedControl("DestroyBuilding");
            control.show(building);
        }
    }
}
