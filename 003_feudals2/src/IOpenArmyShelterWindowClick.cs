/*
 * Hides all controls and opens the "CityArmy" window with viewMode fixed at 1, where
 * IOpenArmyCityWindowClick takes it as an argument.
 */
namespace feudals2 {
	public class IOpenArmyShelterWindowClick : IClick {
		
		private IClick parentClick;
		
		public IOpenArmyShelterWindowClick(IClick parentClick) {
			this.parentClick = parentClick;
		}

		public void onClick() {
			ControlHelper.hideAllControls();
			CityArmyControl cntrl = (CityArmyControl)ControlCollection.getInstance().getNamedControl("CityArmy");
			cntrl.viewMode = 1;
			cntrl.show(this, parentClick);
		}
	}
}
