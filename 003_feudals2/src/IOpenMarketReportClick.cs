/*
 * Click handler that marks a market report as read through PostHelper, then shows it in the
 * "MarketReport" control. report must be non-null.
 */
using UnityEngine;

namespace feudals2
{
	internal class IOpenMarketReportClick : IClick
    {
        Report report;

        public IOpenMarketReportClick(Report report)
        {
            this.report = report;
        }

        public void onClick()
        {
            PostHelper.setReportRead(report.reportId);
            MarketReportControl control = (MarketReportControl)ControlCollection.getInstance().getNamedControl("MarketReport");
            control.show(report);
        }
    }
}
