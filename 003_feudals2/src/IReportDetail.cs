namespace feudals2
{
	/// <summary>
	/// Содержимое рапорта (Report.detail): ReportBattle, ReportTrade, ReportSettle, ReportCityDestroy, ReportCapture </summary>
	public interface IReportDetail
	{
	}
}
