/*
 * Accepts a trade lot for a city. Request 133 carries the city id and the lot id. eventFinish
 * refreshes the city's resources and asks the Market control to reload its lots.
 */
namespace feudals2
{
	// wrapper id 133 (guess: DataLinks 133 (money, exchangeCount, resources))
	public class Action_WRAPPER_TRADE_ACCEPT : AbstractAction
	{
		public const int WRAPPER_ID = 133;

		internal int cityId;
		internal int lotId;

		internal Action_WRAPPER_TRADE_ACCEPT(int cityId, int lotId) : base(WRAPPER_ID)
		{
			this.cityId = cityId;
			this.lotId = lotId;
		}

		public static bool create(int cityId, int lotId)
		{
			AbstractAction action = new Action_WRAPPER_TRADE_ACCEPT(cityId, lotId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, cityId + "", lotId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// The named-control lookup is cast to MarketControl. If the lookup gives null or a
			// control of another type, the cast or the call throws instead of refreshing.
			PostHelper.getCityResources(cityId);
			((MarketControl)ControlCollection.getInstance().getNamedControl("Market")).getTradeLots();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_TRADE_ACCEPT", "failed");
		}
	}
}
