/*
 * Shows the "CampaignPointInfo" window for the CompanyPoint given at construction, without a
 * parent click.
 */
using UnityEngine;

namespace feudals2 {
	public class IOpenCampaignPointInfoClick : IClick {
		private CompanyPoint cp;

		public IOpenCampaignPointInfoClick(CompanyPoint cp) {
			this.cp = cp;
		}

		public void onClick() {
			CampaignPointInfoControl cntrl = (CampaignPointInfoControl)ControlCollection.getInstance().getNamedControl("CampaignPointInfo");
			cntrl.show(cp);
		}

	}
}
