/*
 * Shows the "DailyBonus" window with no arguments and leaves other controls as they are.
 */
using UnityEngine;

namespace feudals2 {
	public class IOpenChestClick : IClick {
		public IOpenChestClick() { }
		
		public void onClick() {
            DailyBonusControl cntrl = (DailyBonusControl)ControlCollection.getInstance().getNamedControl("DailyBonus");
			cntrl.show();
		}
	}
}
