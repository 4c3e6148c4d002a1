/*
 * Shows a report of a completed market trade. It displays the traded resource and amount, the
 * silver paid, the tax and the seller's profit, and who bought from whom. show stores the Report
 * and calls update, which reads the ReportTrade detail. detail.fromMarket decides whether the
 * receiver or the sender is drawn as the buyer.
 */
namespace feudals2
{
    using System;
    using UnityEngine;

    internal class MarketReportControl : AnimatedControl
    {
        /// <summary>
        /// 15 is also the literal cut length used for city names in update.
        /// </summary>
        private const int NAME_LENGTH = 15;
        private UnityEngine.GameObject close;
        private UnityEngine.GameObject buyIcon;
        private UnityEngine.GameObject sellIcon;
        private UnityEngine.GameObject buyerAvatar;
        private UnityEngine.GameObject sellerAvatar;
        private UILabel reportNum;
        private UILabel dateTime;
        private UILabel title;
        private UILabel buyerName;
        private UILabel buyerCity;
        private UILabel buyCount;
        private UILabel payCount;
        private UILabel sellerName;
        private UILabel sellerCity;
        private UILabel sellCount;
        private UILabel profitCount;
        private UILabel taxCount;
        private UILabel taxPercent;
        private Report report;

        public MarketReportControl()
        {
            base.cntrl = ControlCollection.getInstance().getNamedGO("MarketReport");
            this.close = getChildByName("Close");
            this.buyIcon = getChildByName("BuyIcon");
            this.sellIcon = getChildByName("SellIcon");
            this.buyerAvatar = getChildByName("BuyerAvatar");
            this.sellerAvatar = getChildByName("SellerAvatar");
            this.reportNum = getChildByName("ReportNum").GetComponent<UILabel>();
            this.dateTime = getChildByName("DateTime").GetComponent<UILabel>();
            this.title = getChildByName("TitleText").GetComponent<UILabel>();
            this.buyerName = getChildByName("BuyerName").GetComponent<UILabel>();
            this.buyerCity = getChildByName("BuyerCity").GetComponent<UILabel>();
            this.buyCount = getChildByName("BuyCount").GetComponent<UILabel>();
            this.payCount = getChildByName("PayCount").GetComponent<UILabel>();
            this.sellerName = getChildByName("SellerName").GetComponent<UILabel>();
            this.sellerCity = getChildByName("SellerCity").GetComponent<UILabel>();
            this.sellCount = getChildByName("SellCount").GetComponent<UILabel>();
            this.profitCount = getChildByName("ProfitCount").GetComponent<UILabel>();
            this.taxCount = getChildByName("TaxCount").GetComponent<UILabel>();
            this.taxPercent = getChildByName("TaxPercent").GetComponent<UILabel>();
        }

        /// <summary>
        /// The report must be stored before update reads it.
        /// </summary>
        public void show(Report report)
        {
            base.show();
            this.report = report;
            ControlCollection.setOnClick(this.close, new ICloseClick(this, false));
            this.update();
        }

        public override void update()
        {
            base.update();
            // The cast throws if the report detail is not a ReportTrade.
            ReportTrade detail = (ReportTrade) this.report.detail;
            // The resource is chosen by checking food, stone, iron and wood in that order, and a
            // later positive amount overrides an earlier one. If none are positive, the id stays 0
            // and items[0] is looked up.
            int num = 0;
            int num2 = 0;
            if (detail.food > 0)
            {
                num = 0x7d5;
                num2 = detail.food;
            }
            if (detail.stone > 0)
            {
                num = 0x7d3;
                num2 = detail.stone;
            }
            if (detail.iron > 0)
            {
                num = 0x7d4;
                num2 = detail.iron;
            }
            if (detail.wood > 0)
            {
                num = 0x7d2;
                num2 = detail.wood;
            }
            ControlCollection.setControlImage(this.buyIcon, CommonConstants.items[num].Bigpic());
            ControlCollection.setControlImage(this.sellIcon, CommonConstants.items[num].Bigpic());
            // tax is a fraction. For example, a tax of 0.05 on 1000 silver shows "5%", a tax
            // amount of 50 and a profit of round(1000 * 0.95) = 950.
            this.taxPercent.text = (Math.Round((double) (detail.tax * 100.0)) + "%");
            this.taxCount.text = Math.Round((double) (detail.silver * detail.tax)).ToString();
            DateTime time = CommonHelper.ConvertFromUnixTimestamp(this.report.time);
            this.dateTime.text = CommonHelper.ConvertToTimeString(time) + "\n" + CommonHelper.ConvertToDateString(time);
            this.reportNum.text = TextConstants.REPORT() + "\n№" + this.report.reportId;
            this.buyCount.text = num2.ToString();
            this.sellCount.text = num2.ToString();
            this.payCount.text = detail.silver.ToString();
            this.profitCount.text = Math.Round((double) (detail.silver * (1.0 - detail.tax))).ToString();
            // When fromMarket is 1, the receiver is the buyer and the sender the seller. Otherwise
            // the roles, avatars and title arguments are swapped, so the title always names the
            // buyer first and the seller second.
            if (detail.fromMarket == 1)
            {
                this.title.text = string.Format(TextConstants.USER_BUY_LOT_FROM(), detail.receiverLogin, detail.receiverCityName, detail.senderLogin, detail.senderCityName);
                ControlCollection.setControlImage(this.sellerAvatar, string.Format("avatar_{0}_circle", detail.senderAvatar));
                ControlCollection.setControlImage(this.buyerAvatar, string.Format("avatar_{0}_circle", detail.recieverAvatar));
                this.sellerName.text = detail.senderLogin;
                // City names are cut to 15 characters before the coordinates are added, for
                // example "Name (x:y)".
                this.sellerCity.text = string.Concat(new object[] { CommonHelper.cutString(detail.senderCityName, 15), " (", detail.senderCityCoord.x, ":", detail.senderCityCoord.y, ")" });
                this.buyerName.text = detail.receiverLogin;
                this.buyerCity.text = string.Concat(new object[] { CommonHelper.cutString(detail.receiverCityName, 15), " (", detail.recieverCityCoord.x, ":", detail.recieverCityCoord.y, ")" });
            }
            else
            {
                this.title.text = string.Format(TextConstants.USER_BUY_LOT_FROM(), detail.senderLogin, detail.senderCityName, detail.receiverLogin, detail.receiverCityName);
                ControlCollection.setControlImage(this.sellerAvatar, string.Format("avatar_{0}_circle", detail.recieverAvatar));
                ControlCollection.setControlImage(this.buyerAvatar, string.Format("avatar_{0}_circle", detail.senderAvatar));
                this.sellerName.text = detail.receiverLogin;
                this.sellerCity.text = string.Concat(new object[] { CommonHelper.cutString(detail.receiverCityName, 15), " (", detail.recieverCityCoord.x, ":", detail.recieverCityCoord.y, ")" });
                this.buyerName.text = detail.senderLogin;
                this.buyerCity.text = string.Concat(new object[] { CommonHelper.cutString(detail.senderCityName, 15), " (", detail.senderCityCoord.x, ":", detail.senderCityCoord.y, ")" });
            }
        }
    }
}
