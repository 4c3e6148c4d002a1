/*
 * Click handler that opens the info view of one map field. It calls
 * PostHelper.getFieldInfoByMapAddress, hides all controls, then shows the "Field" control with the
 * city id and address.
 */
using UnityEngine;

namespace feudals2
{
	internal class IOpenFieldClick : IClick
    {
        int address;
        IClick parentClick;
        int cityId;

        public IOpenFieldClick(IClick parentClick, int cityId, Vector3 tile)
        {
            // Same packing as the army field click: tile (7, 3) gives 30007. The float sum is
            // truncated toward zero, so (7, 3.5) gives 35007.
            address = (int)(tile.y * 10000f + tile.x);
            this.cityId = cityId;
            this.parentClick = parentClick;
        }

        public IOpenFieldClick(IClick parentClick, int cityId, int address)
        {
            this.address = address;
            this.cityId = cityId;
            this.parentClick = parentClick;
        }

        public void onClick() 
        {
            PostHelper.getFieldInfoByMapAddress(address);
            ControlHelper.hideAllControls();
            FieldControl control = (FieldControl)ControlCollection.getInstance().getNamedControl("Field");
            control.show(this, parentClick, cityId, address);
        }
    }
}
