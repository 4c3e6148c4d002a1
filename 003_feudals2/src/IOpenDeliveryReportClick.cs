/*
 * Click handler that marks the given report as read through PostHelper, then shows it in the
 * "DeliveryReport" control. report must be non-null.
 */
using UnityEngine;

namespace feudals2
{
	internal class IOpenDeliveryReportClick : IClick
    {
        Report report;

        public IOpenDeliveryReportClick(Report report)
        {
            this.report = report;
        }

        public void onClick()
        {
            PostHelper.setReportRead(report.reportId);
            DeliveryReportControl control = (DeliveryReportControl)ControlCollection.getInstance().getNamedControl("DeliveryReport");
            control.show(report);
        }
    }
}
