/*
 * Shows the details of one of the player's own lots and offers to withdraw it. show stores the lot
 * and calls update, which fills the labels, sets the countdown timer from the lot's creation time,
 * and wires the TakeOff button to a cancel click wrapped in a close click for this window.
 */
namespace feudals2
{
    using System;
    using UnityEngine;

    internal class MarketMyLotInfoControl : Control
    {
        private UnityEngine.GameObject closeButton;
        private UnityEngine.GameObject resIcon;
        private UnityEngine.GameObject cancelLotButton;
        private UILabel city;
        private UILabel resLabel;
        private UILabel priceForOne;
        private UILabel sum;
        private UILabel carriages;
        private UICountDown timer;
        private TradeLot tradeLot;

        public MarketMyLotInfoControl()
        {
            base.cntrl = ControlCollection.getInstance().getNamedGO("MarketLotInfoMy");
            this.closeButton = getChildByName("Close");
            this.resIcon = getChildByName("ResIcon");
            this.cancelLotButton = getChildByName("TakeOff");
            this.city = getChildByName("City").GetComponent<UILabel>();
            this.resLabel = getChildByName("ResCount").GetComponent<UILabel>();
            this.priceForOne = getChildByName("Price").GetComponent<UILabel>();
            this.sum = getChildByName("Sum").GetComponent<UILabel>();
            this.timer = getChildByName("Time").GetComponent<UICountDown>();
            this.carriages = getChildByName("Carriages").GetComponent<UILabel>();
        }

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
            this.city.text = string.Format("{0} ({1}:{2})", this.tradeLot.cityName, this.tradeLot.cellCoordinates.x, this.tradeLot.cellCoordinates.y);
            this.resLabel.text = this.tradeLot.ResCount.ToString();
            this.priceForOne.text = Math.Round((double) (((float) this.tradeLot.requireSilver) / ((float) this.tradeLot.ResCount)), 1).ToString();
            this.sum.text = this.tradeLot.requireSilver.ToString();
            // Carriages are the ceiling of ResCount / CarriageCapacity. For example, 250 units
            // with a capacity of 100 gives 3. CarriageCapacity must be non-zero.
            int num = this.tradeLot.ResCount / GameState.currentCity.CarriageCapacity;
            if ((this.tradeLot.ResCount % GameState.currentCity.CarriageCapacity) > 0)
            {
                num++;
            }
            this.carriages.text = num.ToString();
            // made is scaled by 1000 so it can be subtracted from the server time, and the
            // difference is divided by 1000 again. For example, made 1000 with a server time of
            // 1,060,000 gives (1,060,000 - 1,000,000) / 1000 = 60.
            long num2 = (ServerTimer.getCurrentServerTime() - (this.tradeLot.made * 0x3e8L)) / 0x3e8L;
            this.timer.time = num2;
            // The cancel click needs both the lot id and the city id of the lot.
            ITradeCancelLotClick message = new ITradeCancelLotClick(this.tradeLot.id, this.tradeLot.cityId);
            ControlCollection.setOnClick(this.cancelLotButton, new ICloseClick(this, message, false));
        }
    }
}
