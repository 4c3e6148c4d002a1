/*
 * Shows the "CampaignLocalMap" window for one region id; it takes no parent click and hides
 * nothing.
 */
namespace feudals2 {
	public class IOpenCampaignLocalMapClick : IClick {
		private int regionId;

		public IOpenCampaignLocalMapClick(int regionId) {
			this.regionId = regionId;
		}

		public void onClick() {
			CampaignLocalMapControl cntrl = (CampaignLocalMapControl)ControlCollection.getInstance().getNamedControl("CampaignLocalMap");
			cntrl.show(regionId);
		}
	}
}
