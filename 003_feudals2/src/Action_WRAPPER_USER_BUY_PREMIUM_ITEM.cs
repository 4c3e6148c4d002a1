/*
 * Buys a premium item for a city, with a forRespect choice. Request 33 carries the item id, the
 * city id and a 1/0 flag. eventFinish refreshes premium items and the city's resources, and for
 * respect purchases also the user's respect.
 */
namespace feudals2
{
	// wrapper id 33 (guess: the free id between 32 (online bonus) and 34 (use premium item))
	public class Action_WRAPPER_USER_BUY_PREMIUM_ITEM : AbstractAction
	{
		public const int WRAPPER_ID = 33;

		internal int premId;
		internal int cityId;
		internal bool forRespect;

		internal Action_WRAPPER_USER_BUY_PREMIUM_ITEM(int premId, int cityId, bool forRespect) : base(WRAPPER_ID)
		{
			this.premId = premId;
			this.cityId = cityId;
			this.forRespect = forRespect;
		}

		public static bool create(int premId, int cityId, bool forRespect)
		{
			AbstractAction action = new Action_WRAPPER_USER_BUY_PREMIUM_ITEM(premId, cityId, forRespect);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// forRespect is sent as "1" when true and "0" when false.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, premId + "", cityId + "", forRespect ? "1" : "0");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getUserPremiumItems(GameState.currentUser.id);
			PostHelper.getCityResources(cityId);
			// Only a respect purchase triggers the respect refresh; otherwise just the items and
			// resources are re-read.
			if (forRespect) PostHelper.getUserRespect();
			CommonHelper.hideWaitSpinner();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_USER_BUY_PREMIUM_ITEM", "failed");
			CommonHelper.hideWaitSpinner();
		}
	}
}
