/*
 * Hides the viewport, marks the report as read and opens it in the reconnaissance report window.
 * The report id must be a key in the current user's reports.
 */
namespace feudals2
{
public class IOpenReportReconnoitreClick : IClick 
	{
	private int reportId;
	
	public IOpenReportReconnoitreClick (int reportId)
	{
		this.reportId = reportId;
	}
	
	public void onClick()
	{		
		ControlHelper.hideViewPort();
		PostHelper.setReportRead(this.reportId);
		Report report = GameState.currentUser.reports[reportId];
		ReportReconnoitreControl reportControl = ((ReportReconnoitreControl)ControlCollection.getInstance().getNamedControl("ReportReconnoitre"));
		reportControl.show(report);
	}
}
}
