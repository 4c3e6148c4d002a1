/*
 * Hides the coordinate control, centres the viewport on the entered x and y, requests tile data
 * and restores the normal UI state.
 */
namespace feudals2 {	
	class IMoveToCoordinateClick : IClick {
		private EnterCoordinateControl cntrl;
		public IMoveToCoordinateClick(EnterCoordinateControl cntrl) {
			this.cntrl = cntrl;
		}
	
		public void onClick() {			
			cntrl.hide();
			ScreenHelper.setViewportToTilePosition(System.Convert.ToInt32(cntrl.getX()), System.Convert.ToInt32(cntrl.getY()));
			MapProtocol.GetTileData();
			
			ControlHelper.showNormalState();
		}
	}
}
