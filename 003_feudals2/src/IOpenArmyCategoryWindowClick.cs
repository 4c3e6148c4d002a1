/*
 * Shows the "ArmyCategory" window with this click and the given parent click; other controls stay
 * as they are.
 */
namespace feudals2 {
	public class IOpenArmyCategoryWindowClick : IClick {
		private IClick parentClick;
		
		public IOpenArmyCategoryWindowClick(IClick parentClick) {
			this.parentClick = parentClick;
		}

		public void onClick() {
            ArmyCategory cntrl = (ArmyCategory)ControlCollection.getInstance().getNamedControl("ArmyCategory");
			cntrl.show(this, parentClick);
		}
	}
}
