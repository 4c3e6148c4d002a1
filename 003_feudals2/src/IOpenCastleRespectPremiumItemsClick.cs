/*
 * Requests the current user's premium items, then shows the "CastleRespectPremiumItems" window for
 * a category and showType, passing this click and the parent click.
 */
namespace feudals2 {
	public class IOpenCastleRespectPremiumItemsClick : IClick {
		private IClick parentClick;
		private int showType;
		/// <summary>
		/// Category 2 applies when the two-argument constructor is used; the three-argument one
		/// overrides it.
		/// </summary>
		private int category = 2;
		
		public IOpenCastleRespectPremiumItemsClick(IClick parentClick, int showType) {
			this.parentClick = parentClick;
			this.showType = showType;
		}
		
		public IOpenCastleRespectPremiumItemsClick(IClick parentClick, int category, int showType) {
			this.category = category;
			this.parentClick = parentClick;
			this.showType = showType;
		}
		
		public void onClick() {
			PostHelper.getUserPremiumItems(GameState.currentUser.id);
            CastleRespectPremiumItemsControl cntrl = (CastleRespectPremiumItemsControl)ControlCollection.getInstance().getNamedControl("CastleRespectPremiumItems");
			cntrl.show(this, parentClick, category, showType);
		}
	}
}
