/*
 * Shows the "BeginnerChest" window for the premium id given at construction; no other controls are
 * hidden.
 */
namespace feudals2 {
	public class IOpenBeginnerChestClick : IClick {
		private int premiumId;

		public IOpenBeginnerChestClick(int premiumId) {
			this.premiumId = premiumId;
		}
		
		public void onClick() {
            BeginnerChestControl cntrl = (BeginnerChestControl)ControlCollection.getInstance().getNamedControl("BeginnerChest");
			cntrl.show(premiumId);
		}
	}
}
