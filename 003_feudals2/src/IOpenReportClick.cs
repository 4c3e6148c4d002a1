/*
 * Marks a report as read and opens the window that fits its type. Types 2, 9 and 10 hide the
 * viewport and open the Report window. Type 13 opens the reinforcement report window. Any other
 * type shows the report's message in the big assistant window with a close button.
 */
namespace feudals2
{
	/// <summary>
	/// открывает конкретный рапорт с информацией о боевых действиях
	/// </summary>
	public class IOpenReportClick : IClick
	{
		private int reportId;
		
		public IOpenReportClick (int reportId)
		{
			this.reportId = reportId;
		}
		
		public void onClick()
		{
			PostHelper.setReportRead(this.reportId);
			// The report is looked up by its id in the current user's reports, so that id must be
			// present as a key.
			Report report = GameState.currentUser.reports[reportId];
			if (report.type == 2||report.type==9||report.type==10)
			{
				ControlHelper.hideViewPort();
				ReportControl reportControl = ((ReportControl)ControlCollection.getInstance().getNamedControl("Report"));
				reportControl.show(report);
			}
			else
			{
				if (report.type == 13)
				{
					ReinforceReportControl reportReinforceControl = ((ReinforceReportControl)ControlCollection.getInstance().getNamedControl("ReportReinforce"));
					reportReinforceControl.show(report);
				}
				else
				{
					AssistantBigControl abc = ((AssistantBigControl)ControlCollection.getInstance().getNamedControl("AssistantBigWindow"));
					new IOpenAssistantBigClick(report.message,TextConstants.CLOSE(),new ICloseClick (abc,false)).onClick();
				}
			}
		}
	}
}
