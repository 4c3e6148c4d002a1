/*
 * Sends resources from one city to another. Request 130 carries the source city, target city, type
 * and the resources as JSON text. eventFinish refreshes the source city's resources and both the
 * user's and the city's carriage lists.
 */
namespace feudals2
{
	// wrapper id 130 (guess: DataLinks 130-132 (carriage))
	public class Action_WRAPPER_TRADE_SEND : AbstractAction
	{
		public const int WRAPPER_ID = 130;

		internal int fromCityId;
		internal int toCityId;
		internal int type;
		internal JSONObject resources;

		internal Action_WRAPPER_TRADE_SEND(int fromCityId, int toCityId, int type, JSONObject resources) : base(WRAPPER_ID)
		{
			this.fromCityId = fromCityId;
			this.toCityId = toCityId;
			this.type = type;
			this.resources = resources;
		}

		public static bool create(int fromCityId, int toCityId, int type, JSONObject resources)
		{
			AbstractAction action = new Action_WRAPPER_TRADE_SEND(fromCityId, toCityId, type, resources);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// The argument order is from, to, type, resources, so sending from city 5 to city 9
			// puts "5" and then "9" before the type.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, fromCityId + "", toCityId + "", type + "", resources.ToString());
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getCityResources(fromCityId);
			PostHelper.getUserCarriages();
			PostHelper.getCityCarriages();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_TRADE_SEND", "failed");
		}
	}
}
