/*
 * Shows one trade delivery report: who sent resources to which city, when, and how much of each
 * resource. The constructor looks up all labels once. show(report) stores the report, binds the
 * close button and calls update. update reads everything from report.detail cast to ReportTrade
 * and writes it into those labels.
 */
using System;
using UnityEngine;

namespace feudals2
{
    class DeliveryReportControl : AnimatedControl
    {
        /// <summary>
        /// Largest number of characters of the receiver's city name that the city label keeps
        /// before cutString shortens it.
        /// </summary>
        private const Int32 NAME_LENGTH = 15;

        private GameObject close;
        private GameObject avatar;
        private UILabel reportNum;
        private UILabel dateTime;
        private UILabel title;
        private UILabel name;
        private UILabel city;
        private UILabel foodCount;
        private UILabel stoneCount;
        private UILabel ironCount;
        private UILabel woodCount;
        private UILabel silverCount;
        private UILabel bloodCount;

        private Report report;

        public DeliveryReportControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("DeliveryReport");

            close = getChildByName("Close");
            avatar = getChildByName("Avatar");
            reportNum = getChildByName("ReportNum").GetComponent<UILabel>();
            dateTime = getChildByName("DateTime").GetComponent<UILabel>();
            title = getChildByName("TitleText").GetComponent<UILabel>();
            name = getChildByName("Name").GetComponent<UILabel>();
            city = getChildByName("City").GetComponent<UILabel>();
            foodCount = getChildByName("FoodCount").GetComponent<UILabel>();
            stoneCount = getChildByName("StoneCount").GetComponent<UILabel>();
            ironCount = getChildByName("IronCount").GetComponent<UILabel>();
            woodCount = getChildByName("WoodCount").GetComponent<UILabel>();
            silverCount = getChildByName("SilverCount").GetComponent<UILabel>();
            bloodCount = getChildByName("BloodCount").GetComponent<UILabel>();
        }

        public void show(Report report)
        {
            show();

            // update reads this field, so it has to be assigned before the update call below.
            this.report = report;

            ControlCollection.setOnClick(close, new ICloseClick(this, false));

            update();
        }

        public override void update()
        {
            base.update();

            // The cast throws InvalidCastException if the detail is not a ReportTrade, so only
            // trade reports can be shown with this control.
            ReportTrade reportTrade = (ReportTrade)report.detail;
            DateTime repotTime = CommonHelper.ConvertFromUnixTimestamp(report.time);
            // Time and date share one label, the time on the first line and the date on the
            // second.
            dateTime.text = CommonHelper.ConvertToTimeString(repotTime) + "\n" + CommonHelper.ConvertToDateString(repotTime);
            reportNum.text = TextConstants.REPORT() + "\n№" + report.reportId;
            title.text = String.Format(TextConstants.USER_SENDED_RES_TO(), reportTrade.senderLogin, reportTrade.senderCityName, reportTrade.receiverLogin, reportTrade.receiverCityName);
            // The avatar sprite name is built from the receiver's avatar value, for example
            // avatar_<value>_circle.
            ControlCollection.setControlImage(avatar, "avatar_" + reportTrade.recieverAvatar + "_circle");
            name.text = reportTrade.receiverLogin;
            // The label holds the possibly shortened city name followed by the coordinates, for
            // example "Town (12:34)".
            city.text = CommonHelper.cutString(reportTrade.receiverCityName, NAME_LENGTH) + " (" + reportTrade.recieverCityCoord.x + ":" + reportTrade.recieverCityCoord.y + ")";
            foodCount.text = reportTrade.food.ToString();
            stoneCount.text = reportTrade.stone.ToString();
            ironCount.text = reportTrade.iron.ToString();
            woodCount.text = reportTrade.wood.ToString();
            silverCount.text = reportTrade.silver.ToString();
            // The blood label shows the essence amount from the trade.
            bloodCount.text = reportTrade.essence.ToString();
        }
    }
}
