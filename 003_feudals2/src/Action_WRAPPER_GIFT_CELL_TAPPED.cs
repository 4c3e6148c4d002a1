/*
 * Reports a tap on a world-map gift cell. create queues request 203 with the city id and the cell
 * coordinate. eventFinish queues two follow-up requests for that same city.
 */
namespace feudals2
{
	// wrapper id 203 (ActionCollection lets 3 of 203 wait (repeated taps); map block 200-203)
	public class Action_WRAPPER_GIFT_CELL_TAPPED : AbstractAction
	{
		public const int WRAPPER_ID = 203;

		internal int cityId;
		internal int coord;
		/// <summary>
		/// gift is kept on the action but is not part of the request text.
		/// </summary>
		internal GiftWorldMap gift;

		internal Action_WRAPPER_GIFT_CELL_TAPPED(int cityId, int coord, GiftWorldMap gift) : base(WRAPPER_ID)
		{
			this.cityId = cityId;
			this.coord = coord;
			this.gift = gift;
		}

		public static bool create(int cityId, int coord, GiftWorldMap gift)
		{
			AbstractAction action = new Action_WRAPPER_GIFT_CELL_TAPPED(cityId, coord, gift);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, cityId + "", coord + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// This raw request uses the numeric id 2126 with the city id, and the key it returns
			// is not checked.
			PostHelper.queRequest(2126, cityId + "");
			PostHelper.getCityResources(cityId);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_GIFT_CELL_TAPPED", "failed");
		}
	}
}
