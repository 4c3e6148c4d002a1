/*
 * Click handler that only hides the current tooltip through ControlHelper.
 */
namespace feudals2 {
	public class IHideToolTipClick : IClick {
		public IHideToolTipClick() {
		}
		
		public void onClick() {
			ControlHelper.hideToolTip();
		}
	}
}
