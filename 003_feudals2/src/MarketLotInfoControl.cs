/*
 * Shows the details of another player's lot and decides whether the buyer can accept it. show
 * stores the lot and calls update, which fills the labels from the TradeLot and from
 * GameState.currentCity. It then sets the Buy button to either an accept action or an assistant
 * message that explains why buying is blocked.
 */
namespace feudals2
{
    using System;
    using UnityEngine;

    internal class MarketLotInfoControl : Control
    {
        private UnityEngine.GameObject closeButton;
        private UnityEngine.GameObject resIcon;
        private UnityEngine.GameObject buyButton;
        private UILabel user;
        private UILabel city;
        private UILabel resLabel;
        private UILabel priceForOne;
        private UILabel sum;
        private UILabel time;
        private UILabel carriages;
        private TradeLot tradeLot;

        public MarketLotInfoControl()
        {
            base.cntrl = ControlCollection.getInstance().getNamedGO("MarketLotInfo");
            this.closeButton = getChildByName("Close");
            this.resIcon = getChildByName("ResIcon");
            this.buyButton = getChildByName("Buy");
            this.user = getChildByName("User").GetComponent<UILabel>();
            this.city = getChildByName("City").GetComponent<UILabel>();
            this.resLabel = getChildByName("ResCount").GetComponent<UILabel>();
            this.priceForOne = getChildByName("Price").GetComponent<UILabel>();
            this.sum = getChildByName("Sum").GetComponent<UILabel>();
            this.time = getChildByName("Time").GetComponent<UILabel>();
            this.carriages = getChildByName("Carriages").GetComponent<UILabel>();
        }

        /// <summary>
        /// The lot must be stored before update runs, because every label is read from
        /// this.tradeLot.
        /// </summary>
        public void show(IClick myClick, IClick parentClick, TradeLot tradeLot)
        {
            base.show(myClick, parentClick);
            this.tradeLot = tradeLot;
            ControlCollection.setOnClick(this.closeButton, new ICloseClick(this, false));
            this.update();
        }

        public override void hide()
        {
            base.hide();
        }

        public override void update()
        {
            base.update();
            ControlCollection.setControlImage(this.resIcon, CommonConstants.items[this.tradeLot.offerItemId].Smallpic());
            this.user.text = this.tradeLot.userName;
            this.city.text = string.Format("{0} ({1}:{2})", this.tradeLot.cityName, this.tradeLot.cellCoordinates.x, this.tradeLot.cellCoordinates.y);
            this.resLabel.text = this.tradeLot.ResCount.ToString();
            this.priceForOne.text = Math.Round((double) (((float) this.tradeLot.requireSilver) / ((float) this.tradeLot.ResCount)), 1).ToString();
            this.sum.text = this.tradeLot.requireSilver.ToString();
            // walkTime is multiplied by 1000L in long arithmetic before it is formatted, so large
            // values can't overflow int.
            this.time.text = CommonHelper.getTimeAsString(this.tradeLot.walkTime * 1000L);
            // Carriages needed are the ceiling of requireSilver / CarriageCapacity. For example,
            // 250 with a capacity of 100 gives 2 with a remainder of 50, so 3. CarriageCapacity
            // must be non-zero.
            int num = this.tradeLot.requireSilver / GameState.currentCity.CarriageCapacity;
            if ((this.tradeLot.requireSilver % GameState.currentCity.CarriageCapacity) > 0)
            {
                num++;
            }
            this.carriages.text = num.ToString();
            // The carriage check comes first. When both carriages and silver fall short, only the
            // carriage message is shown and the sum label keeps its current color.
            if (num > GameState.currentCity.carriage)
            {
                this.carriages.color = CommonHelper.convertColor((float) 0xff, (float) 0, (float) 0);
                ControlCollection.setControlImage(this.buyButton, "button_small_inactive");
                AssistantSmallControl namedControl = (AssistantSmallControl) ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                IOpenAssistantSmallClick message = new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_CARRIAGES(), TextConstants.OK(), new ICloseClick(namedControl, false));
                ControlCollection.setOnClick(this.buyButton, message);
            }
            else if (this.tradeLot.requireSilver > GameState.currentCity.StoredSilver)
            {
                this.sum.color = CommonHelper.convertColor((float) 0xff, (float) 0, (float) 0);
                ControlCollection.setControlImage(this.buyButton, "button_small_inactive");
                AssistantSmallControl control2 = (AssistantSmallControl) ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                IOpenAssistantSmallClick click2 = new IOpenAssistantSmallClick(TextConstants.NOT_ENOUGH_SILVER(), TextConstants.OK(), new ICloseClick(control2, false));
                ControlCollection.setOnClick(this.buyButton, click2);
            }
            else
            {
                // Sets both labels back to the normal color, because a lot shown earlier in this
                // same window may have turned one of them red.
                this.carriages.color = CommonHelper.convertColor(61f, 40f, 19f);
                this.sum.color = CommonHelper.convertColor(61f, 40f, 19f);
                ControlCollection.setControlImage(this.buyButton, "button_blue_small");
                ITradeAcceptClick click3 = new ITradeAcceptClick(this.tradeLot.id);
                // The accept click carries only the lot id. It is wrapped in ICloseClick together
                // with this window.
                ControlCollection.setOnClick(this.buyButton, new ICloseClick(this, click3, false));
            }
        }
    }
}
