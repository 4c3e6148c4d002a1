/*
 * Shows the "BuildingCategory" window, handing it this click and the parent click.
 */
namespace feudals2 {
	class IOpenBuildingCategoryClick : IClick {
		private IClick parentClick;
		
		public IOpenBuildingCategoryClick(IClick parentClick) {
			this.parentClick = parentClick;
		}
		
		public void onClick() {
            BuildingCategoryControl cntrl = (BuildingCategoryControl)ControlCollection.getInstance().getNamedControl("BuildingCategory");
			cntrl.show(this, parentClick);
		}
	}
}
