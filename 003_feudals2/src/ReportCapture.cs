/*
 * Reads a city capture detail from JSON text or from an already parsed object, and logs a one-line
 * summary through printSelf as one of the IReportDetail kinds. The string constructor only parses
 * and then delegates to the JSONObject one, so both paths fill the same fields.
 */
namespace feudals2
{
    public class ReportCapture : IReportDetail
    {
        public int cityId;

        public string cityName;

        public int cityState;

        public int oldOwnerId;

        public int newOwnerId;

        public int errorType;

        public string oldOwnerName;

        public string newOwnerName;

        public ReportCapture(string strDetail)
            : this(new JSONObject(strDetail))
        {
        }

        /// <summary>
        /// Absent keys leave ints at 0 and names at null. The three name strings, and only those,
        /// pass through CommonHelper.translitString before being stored.
        /// </summary>
        public ReportCapture(JSONObject strDetail)
        {
            if (!strDetail.isNull("city_id"))
            {
                cityId = strDetail.getInt("city_id");
            }
            if (!strDetail.isNull("city_name"))
            {
                cityName = CommonHelper.translitString(strDetail.getString("city_name"));
            }
            if (!strDetail.isNull("city_state"))
            {
                cityState = strDetail.getInt("city_state");
            }
            if (!strDetail.isNull("old_owner_id"))
            {
                oldOwnerId = strDetail.getInt("old_owner_id");
            }
            if (!strDetail.isNull("new_owner_id"))
            {
                newOwnerId = strDetail.getInt("new_owner_id");
            }
            if (!strDetail.isNull("error_type"))
            {
                errorType = strDetail.getInt("error_type");
            }
            if (!strDetail.isNull("old_owner_name"))
            {
                oldOwnerName = CommonHelper.translitString(strDetail.getString("old_owner_name"));
            }
            if (!strDetail.isNull("new_owner_name"))
            {
                newOwnerName = CommonHelper.translitString(strDetail.getString("new_owner_name"));
            }
        }

        /// <summary>
        /// If either name key was missing, the null name is concatenated as empty text.
        /// </summary>
        public virtual void printSelf()
        {
            Log.i("ReportCapture", newOwnerName + " захватил город " + cityName);
        }
    }
}
