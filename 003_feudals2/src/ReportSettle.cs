/*
 * Reports a newly founded city by reusing City. One constructor parses JSON into City, and the
 * other sets only name.
 */
namespace feudals2
{
    public class ReportSettle : City, IReportDetail
    {
        public ReportSettle(string strDetail)
            : base(new JSONObject(strDetail))
        {
        }

        public ReportSettle(string mes, bool flag)
        {
            name = mes;
        }

        public virtual void printSelf()
        {
            Log.i("ReportSettle", "Основано город: " + name);
        }
    }
}
