/*
 * Shows the "CampaignGlobalMap" window with this click, the parent click and the showType given at
 * construction. Other controls are not hidden first.
 */
namespace feudals2 {
	public class IOpenCampaignGlobalMapClick : IClick {
		// вкладка заголовка окон квестов
		public const int CLICK_ID = 3;
		private IClick parentClick;
		private int showType;

		public IOpenCampaignGlobalMapClick(IClick parentClick, int showType) {
			this.parentClick = parentClick;
			this.showType = showType;
		}

		public void onClick() {
			CampaignGlobalMapControl cntrl = (CampaignGlobalMapControl)ControlCollection.getInstance().getNamedControl("CampaignGlobalMap");
			cntrl.show(this, parentClick, showType);
		}
	}
}
