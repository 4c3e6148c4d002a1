/*
 * When clicked, shows the city info category control for one category and show type, then calls
 * update on it.
 */
namespace feudals2 {
	class IOpenCityInfoCategoryClick : IClick {
		private int category;

		private IClick parentClick;
		private int showType;
		
		public IOpenCityInfoCategoryClick(IClick parentClick, int category, int showType) {
			this.parentClick = parentClick;
			this.category = category;
			this.showType = showType;
		}
		
		public void onClick() {            
			CityInfoCategoryControl cntrl = (CityInfoCategoryControl)ControlCollection.getInstance().getNamedControl("CityInfoCategory");
			// Passes this click along with parentClick to the shown control.
			cntrl.show(this, parentClick, category, showType);
			cntrl.update();
		}
	}
}
