/*
 * Shows the "BonusMy" window with this click, the parent click and a showType chosen at
 * construction.
 */
namespace feudals2 {
	public class IOpenBonusMyClick : IClick {
		private int showType;
		private IClick parentClick;
		
		public IOpenBonusMyClick(IClick parentClick, int showType) {
			this.parentClick = parentClick;
			this.showType = showType;
		}

		public void onClick() {
            BonusMyControl cntrl = (BonusMyControl)ControlCollection.getInstance().getNamedControl("BonusMy");
			cntrl.show(this, parentClick, showType);
		}
	}
}
