/*
 * Shows the "CastleRespect" window with this click, the parent click and showType. Other controls
 * are not hidden first, and no data is requested.
 */
namespace feudals2 {
	class IOpenCastleRespectContractsClick : IClick {
		// вкладка окна CastleRespect
		public const int CLICK_ID = 3;
		private IClick parentClick;
		private int showType;
		
		public IOpenCastleRespectContractsClick(IClick parentClick, int showType) {
			this.parentClick = parentClick;
			this.showType = showType;
		}
		
		public void onClick() {			
            CastleRespectControl cntrl = (CastleRespectControl)ControlCollection.getInstance().getNamedControl("CastleRespect");
			cntrl.show(this, parentClick, showType);
		}
	}
}
