/*
 * Shows the "ArmyMovementDetail" window for the stored list of armies, a house-of-shadow level and
 * the isSoclanAttack flag. All three are fixed at construction, and no parent click is passed.
 */
using System.Collections.Generic;

namespace feudals2 {
	public class IOpenArmyMovementDetailWindowClick : IClick {
		private List<Army> armies;
		private int houseOfShadowLevel;
		private bool isSoclanAttack;
		
		public IOpenArmyMovementDetailWindowClick(List<Army> armies, int houseOfShadowLevel, bool isSoclanAttack) {
			this.armies = armies;
			this.houseOfShadowLevel = houseOfShadowLevel;
			this.isSoclanAttack = isSoclanAttack;
		}

		public void onClick() {
			ArmyMovementDetailControl cntrl = (ArmyMovementDetailControl)ControlCollection.getInstance().getNamedControl("ArmyMovementDetail");
			cntrl.show(armies, houseOfShadowLevel, isSoclanAttack);
		}
	}
}
