/*
 * Carries only a destroyed city's name, stored as passed in, and logs it through printSelf.
 */
namespace feudals2
{
    public class ReportCityDestroy : IReportDetail
    {
        public string city_name;

        public ReportCityDestroy(string city_name)
        {
            this.city_name = city_name;
        }

        public virtual void printSelf()
        {
            Log.i("ReportCityDestroy", "Уничтожен город " + city_name);
        }
    }
}
