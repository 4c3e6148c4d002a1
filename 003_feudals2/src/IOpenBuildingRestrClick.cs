/*
 * Hides all controls, then shows the same "BuildingInfo" window as IOpenBuildingInfoClick. It
 * passes a BuildingInfo instead of an ObjectPosition, so a different show overload is chosen.
 */
namespace feudals2 {
	class IOpenBuildingRestrClick : IClick {
		private IClick parentClick;
		private int showType;
		
		private BuildingInfo buildingInfo;
		
		public IOpenBuildingRestrClick(IClick parentClick, BuildingInfo buildingInfo, int showType) {
			this.buildingInfo = buildingInfo;
			this.parentClick = parentClick;
			this.showType = showType;
		}
		
		public void onClick() {
			ControlHelper.hideAllControls();
            BuildingInfoControl cntrl = (BuildingInfoControl)ControlCollection.getInstance().getNamedControl("BuildingInfo");
			cntrl.show(this, parentClick, buildingInfo, showType);
		}

	}
}
