/*
 * Click handler that opens the army view for one map field. It calls
 * PostHelper.getFieldInfoByMapAddress, hides all controls, then shows "FieldArmy" with the city id
 * and the packed address.
 */
using UnityEngine;

namespace feudals2
{
	internal class IOpenFieldArmyClick : IClick
    {
        private int address;
        private int cityId;
        IClick parentClick;

        public IOpenFieldArmyClick(IClick parentClick, int cityId, Vector3 tile)
        {
            // Packs the tile into one int as y*10000+x, so tile (12, 34) gives 340012. An x of
            // 10000 or more would carry into the y part.
            address = (int)(tile.y * 10000f + tile.x);
            this.cityId = cityId;
            this.parentClick = parentClick;
        }

        public IOpenFieldArmyClick(IClick parentClick, int cityId, int address)
        {
            this.address = address;
            this.cityId = cityId;
            this.parentClick = parentClick;
        }

        public void onClick() {
            PostHelper.getFieldInfoByMapAddress(address);
            ControlHelper.hideAllControls();
            FieldArmyControl control = (FieldArmyControl)ControlCollection.getInstance().getNamedControl("FieldArmy");
            control.show(this, parentClick, cityId, address);
        }
    }
}
