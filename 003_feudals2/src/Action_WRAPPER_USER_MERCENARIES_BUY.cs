/*
 * Buys a mercenary pack for a city: create queues the purchase with both ids as strings, and on
 * finish a second request with id 2035 is queued using the city and pack ids kept in the fields.
 */
namespace feudals2
{
	public class Action_WRAPPER_USER_MERCENARIES_BUY : AbstractAction
	{
		internal int cityId;
		internal int packId;


		internal Action_WRAPPER_USER_MERCENARIES_BUY(int cityId, int packId) : base(24)
		{
			this.cityId = cityId;
			this.packId = packId;
		}

		public static bool create(int cityId, int packId)
		{
			AbstractAction action = new Action_WRAPPER_USER_MERCENARIES_BUY(cityId, packId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, cityId + "", packId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// The returned key is ignored, so a failure to queue this follow-up is not reported.
			PostHelper.queRequest(2035, cityId + "", packId + "");
		}

		public override void eventFailed()
		{
        }
	}

}
