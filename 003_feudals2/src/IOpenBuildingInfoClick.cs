/*
 * Shows the "BuildingInfo" window for a placed building's ObjectPosition, with this click, the
 * parent click and showType; other controls stay visible.
 */
using UnityEngine;

namespace feudals2 {
	class IOpenBuildingInfoClick : IClick {
		private IClick parentClick;
		private int showType;
		

		private ObjectPosition buildingOP;
		
		public IOpenBuildingInfoClick(IClick parentClick, ObjectPosition building, int showType) {
			this.buildingOP = building;
			this.parentClick = parentClick;
			this.showType = showType;
		}
		
		public void onClick() {
            BuildingInfoControl cntrl = (BuildingInfoControl)ControlCollection.getInstance().getNamedControl("BuildingInfo");
			cntrl.show(this, parentClick, buildingOP, showType);
		}

	}
}
