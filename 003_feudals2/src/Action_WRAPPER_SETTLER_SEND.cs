/*
 * Sends settlers from a city to a map coordinate by queuing request 220 with the city id and
 * coord. eventFinish re-reads settler movements and resources for that stored city. It does not
 * touch the spinner.
 */
namespace feudals2
{
	// wrapper id 220 (guess: DataLinks 220 (settlerEvents))
	public class Action_WRAPPER_SETTLER_SEND : AbstractAction
	{
		public const int WRAPPER_ID = 220;

		internal int cityId;
		/// <summary>
		/// coord is a single int sent as one text value, so 1234 becomes "1234".
		/// </summary>
		internal int coord;

		internal Action_WRAPPER_SETTLER_SEND(int cityId, int coord) : base(WRAPPER_ID)
		{
			this.cityId = cityId;
			this.coord = coord;
		}

		public static bool create(int cityId, int coord)
		{
			AbstractAction action = new Action_WRAPPER_SETTLER_SEND(cityId, coord);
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
			PostHelper.getSettlersMovement(cityId);
			PostHelper.getCityResources(cityId);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_SETTLER_SEND", "failed");
		}
	}
}
