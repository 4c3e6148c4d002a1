/*
 * Shows a notification panel for one promo. The constructor looks up the panel's labels, countdown
 * and buttons once. `show` stores the promo, binds both buttons, then fills the panel through
 * `update`. The main button's click carries an `IOpenBankClick` and a queue-removal click with
 * false; the close button's click carries a queue-removal click with true.
 */
using UnityEngine;

namespace feudals2
{

	public class PromoNotificationControl : Control
	{
		PriceListNew.Promo promo;
		UILabel ActivePromoLongName;
		UILabel ActivePromoDescription;
		UICountDown ActivePromoTimeLeft;
		GameObject PromoNotification_Button;

		GameObject Close;
		GameObject card;

		public PromoNotificationControl()
		{
			cntrl = ControlCollection.getInstance ().getNamedGO ("PromoNotification");

			ActivePromoLongName = ControlCollection.getControlChildByName (cntrl, "ActivePromoLongName").GetComponent< UILabel >();
			ActivePromoDescription = ControlCollection.getControlChildByName (cntrl, "ActivePromoDescription").GetComponent< UILabel >();
			ActivePromoTimeLeft = ControlCollection.getControlChildByName(cntrl, "ActivePromoTimeLeft").GetComponent<UICountDown>();

			PromoNotification_Button = ControlCollection.getControlChildByName (cntrl, "PromoNotification_Button");
			Close = ControlCollection.getControlChildByName (cntrl, "Close");

            // When `aspectRatio` equals 2, the BG child is moved to the bottom of the screen,
            // using the panel's local y.
            if (GameState.aspectRatio == 2)
            {
                card = getChildByName("BG");
                CommonHelper.moveBottomScreen(card, cntrl.transform.localPosition.y);
            }
		}

		public void show(IClick myClick, IClick parentClick, PriceListNew.Promo promo)
		{
			// Stored first because `update`, called at the end of `show`, reads this field.
			this.promo = promo;
			base.show (myClick, parentClick);

			// Buttons are rebound on each `show`, so each binding carries the clicks built for the
			// current call.
			ControlCollection.setOnClick (PromoNotification_Button, new ICloseClick (this, new IOpenBankClick (null), new IRemoveFromPromoNotificationQueueClick (false), false));
			ControlCollection.setOnClick(Close, new ICloseClick(this, new IRemoveFromPromoNotificationQueueClick(true)));

			update ();
		}

		public override void hide()
		{
			base.hide ();
		}

		public override void update()
		{
			// Before `show` has supplied a promo, `update` leaves the panel unchanged.
			if(promo != null)
			{
				ActivePromoLongName.text = promo.promoLongName;
				ActivePromoDescription.text = promo.promoDescription;
				// The countdown is started only when not already running, so repeated updates
				// don't restart it. `dateEnd` is divided by 1000 and rounded up, e.g. 1500 gives
				// 2.
				if(!ActivePromoTimeLeft.Running)
				{
					ActivePromoTimeLeft.startWithFinishEvent(-1,
					System.Math.Ceiling(promo.dateEnd / 1000d));
				}
			}
		}
	}
}
