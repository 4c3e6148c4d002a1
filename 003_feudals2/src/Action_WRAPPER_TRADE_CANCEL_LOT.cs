/*
 * Withdraws one of the user's trade lots. Request 132 carries the lot id and then the city id.
 * eventFinish refreshes the city's resources, the city carriages and the MarketMyLots control's
 * list of the user's lots.
 */
namespace feudals2
{
	// wrapper id 132 (guess: DataLinks 130-132 (carriage))
	public class Action_WRAPPER_TRADE_CANCEL_LOT : AbstractAction
	{
		public const int WRAPPER_ID = 132;

		internal int lotId;
		internal int cityId;

		internal Action_WRAPPER_TRADE_CANCEL_LOT(int lotId, int cityId) : base(WRAPPER_ID)
		{
			this.lotId = lotId;
			this.cityId = cityId;
		}

		public static bool create(int lotId, int cityId)
		{
			AbstractAction action = new Action_WRAPPER_TRADE_CANCEL_LOT(lotId, cityId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// Unlike the other trade requests here, the lot id comes before the city id, which
			// matches the constructor's parameter order.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, lotId + "", cityId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getCityResources(cityId);
			PostHelper.getCityCarriages();
			((MarketMyLotsControl)ControlCollection.getInstance().getNamedControl("MarketMyLots")).getTradeUserLots();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_TRADE_CANCEL_LOT", "failed");
			CommonHelper.hideWaitSpinnerWindow();
		}
	}
}
