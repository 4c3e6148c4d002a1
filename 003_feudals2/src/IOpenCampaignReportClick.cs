/*
 * Looks up a campaign report in the current user's companyReports by reportId and marks it read.
 * Planned no-respect raid and monopoly raid reports, planned or not, open in the "CampaignReport"
 * window with the viewport hidden. Every other type shows its message in the big assistant window
 * with a close button.
 */
namespace feudals2 {
	public class IOpenCampaignReportClick : IClick {
		private int reportId;
		
		public IOpenCampaignReportClick(int reportId) {
			this.reportId = reportId;
		}

		public void onClick() {
			
			Report report = GameState.currentUser.companyReports[reportId];
			PostHelper.setReportRead(report.reportId);
	        if ((report.type == (int) RaidType.RAID_NOT_RESPEKT_PLANNED) || (report.type == (int) RaidType.RAID_MONOPOLY) || (report.type == (int) RaidType.RAID_MONOPOLY_PLANNED)) {
	            ControlHelper.hideViewPort();
	            ReportCampaignControl cntrl = (ReportCampaignControl)ControlCollection.getInstance().getNamedControl("CampaignReport");
	            cntrl.show(report);
	        } else {
	            AssistantBigControl assistant = (AssistantBigControl)ControlCollection.getInstance().getNamedControl("AssistantBigWindow");
	            new IOpenAssistantBigClick(report.message, TextConstants.CLOSE(), new ICloseClick(assistant, false)).onClick();
	        }			
		}

	}
}
