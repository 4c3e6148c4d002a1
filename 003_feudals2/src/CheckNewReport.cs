/*
 * Requests reports newer than the last stored report's key, or calls getReportList(1) when none
 * are stored.
 */
using System.Linq;

namespace feudals2
{
	public class CheckNewReport : GameEvent
	{
		public CheckNewReport(long finishTime) : base(finishTime)
		{
		}

		public override void execute()
		{
			if (GameState.currentUser.reports.Count > 0)
			{
				PostHelper.getReportList((long)GameState.currentUser.reports.Last().Key.Value, 1);
			}
			else
			{
				PostHelper.getReportList(1);
			}
		}
	}
}
