/*
 * Hides the viewport and opens the "BuildingAgregator" window for a category, an optional building
 * position and showType, passing this click and the parent click.
 */
namespace feudals2 {
	class IOpenBuildingAgregatorClick : IClick {
		private int category;
		private ObjectPosition buildingOP;
		private IClick parentClick;
		/// <summary>
		/// The initial value 10 is always replaced, since both constructors assign showType.
		/// </summary>
		private int showType = 10;

		/// <summary>
		/// This form leaves buildingOP null, and the window receives that null.
		/// </summary>
		public IOpenBuildingAgregatorClick(IClick parentClick, int category, int showType) {
			this.parentClick = parentClick;
			this.category = category;
			this.showType = showType;
		}
		
		public IOpenBuildingAgregatorClick(IClick parentClick, int category, ObjectPosition buildingOP, int showType) {
			this.parentClick = parentClick;
			this.category = category;
			this.buildingOP = buildingOP;
			this.showType = showType;
		}
		
		public void onClick() {            
			ControlHelper.hideViewPort();
            BuildingAgregatorControl cntrl = (BuildingAgregatorControl)ControlCollection.getInstance().getNamedControl("BuildingAgregator");
			cntrl.show(this, parentClick, category, buildingOP, showType);
		}

	}
}
