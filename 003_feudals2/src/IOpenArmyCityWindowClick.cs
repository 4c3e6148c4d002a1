/*
 * Opens the "CityArmy" window. viewMode is set on the control from the view argument before show
 * is called with this click, the parent click and showType.
 */
namespace feudals2 {
	public class IOpenArmyCityWindowClick : IClick {
		private IClick parentClick;
		private int viewMode;
		private int showType;
		
		public IOpenArmyCityWindowClick(IClick parentClick, int view, int showType) {
			this.parentClick = parentClick;
			this.viewMode = view;
			this.showType = showType;
		}

		public void onClick() {
			CityArmyControl cntrl = (CityArmyControl)ControlCollection.getInstance().getNamedControl("CityArmy");
			cntrl.viewMode = viewMode;
			cntrl.show(this, parentClick, showType);
		}
	}
}
