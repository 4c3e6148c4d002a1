/*
 * Hides the viewport, then opens the "ArmyMovements" window for a category and showType, passing
 * this click and the parent click.
 */
namespace feudals2 {
	public class IOpenArmyMovementWindowClick : IClick {
		private int category;
		private int showType;
		private IClick parentClick;
		
		public IOpenArmyMovementWindowClick(IClick parentClick, int category, int showType) {
			this.parentClick = parentClick;
			this.category = category;
			this.showType = showType;
		}
		
		public void onClick() {
			ControlHelper.hideViewPort();			
            ArmyMovementControl cntrl = (ArmyMovementControl)ControlCollection.getInstance().getNamedControl("ArmyMovements");
			cntrl.show(this, parentClick, category, showType);
		}
	}
}
