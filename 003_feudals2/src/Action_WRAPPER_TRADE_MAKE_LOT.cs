/*
 * Puts up a trade lot. create queues request 131 with the city id, the type and the lot as JSON
 * text. eventFinish refreshes the city's resources, the city carriages and the MarketMyLots list,
 * then hides the spinner.
 */
namespace feudals2
{
	// wrapper id 131 (guess: DataLinks 130-132 (carriage))
	public class Action_WRAPPER_TRADE_MAKE_LOT : AbstractAction
	{
		public const int WRAPPER_ID = 131;

		internal int cityId;
		internal int type;
		internal JSONObject lot;

		internal Action_WRAPPER_TRADE_MAKE_LOT(int cityId, int type, JSONObject lot) : base(WRAPPER_ID)
		{
			this.cityId = cityId;
			this.type = type;
			this.lot = lot;
		}

		public static bool create(int cityId, int type, JSONObject lot)
		{
			AbstractAction action = new Action_WRAPPER_TRADE_MAKE_LOT(cityId, type, lot);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// lot must be non-null, because ToString is called on it after the action is already
			// built.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, cityId + "", type + "", lot.ToString());
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// The MarketMyLots lookup is cast directly, so a missing or differently typed control
			// throws before the spinner is hidden.
			PostHelper.getCityResources(cityId);
			PostHelper.getCityCarriages();
			((MarketMyLotsControl)ControlCollection.getInstance().getNamedControl("MarketMyLots")).getTradeUserLots();
			CommonHelper.hideWaitSpinner();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_TRADE_MAKE_LOT", "failed");
			CommonHelper.hideWaitSpinner();
		}
	}
}
