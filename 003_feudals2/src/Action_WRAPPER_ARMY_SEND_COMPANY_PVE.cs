/*
 * Queues a campaign dispatch of troops from a city to a campaign point. Afterwards it refreshes
 * the campaign army movement and the source city's troop list.
 */
namespace feudals2
{
	// wrapper id 125 (guess: army block, the free id between 124 and 126)
	public class Action_WRAPPER_ARMY_SEND_COMPANY_PVE : AbstractAction
	{
		public const int WRAPPER_ID = 125;

		internal int fromCityId;
		internal int pointId;
		/// <summary>
		/// The troops are held as a JSONObject and become text only inside create.
		/// </summary>
		internal JSONObject troops;

		internal Action_WRAPPER_ARMY_SEND_COMPANY_PVE(int fromCityId, int pointId, JSONObject troops) : base(WRAPPER_ID)
		{
			this.fromCityId = fromCityId;
			this.pointId = pointId;
			this.troops = troops;
		}

		public static bool create(int fromCityId, int pointId, JSONObject troops)
		{
			AbstractAction action = new Action_WRAPPER_ARMY_SEND_COMPANY_PVE(fromCityId, pointId, troops);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// Unlike the plain send action, there is no target city or mission. The three
			// arguments are the city, the point and the troop text, in that order.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, fromCityId + "", pointId + "", troops.ToString());
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// getArmyMovementCompany is called here in place of the getArmyMovement used by the
			// other army actions.
			PostHelper.getArmyMovementCompany();
			PostHelper.getCityTroopList(fromCityId);
			// The window variant of the spinner is hidden, as in the plain send action.
			CommonHelper.hideWaitSpinnerWindow();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_ARMY_SEND_COMPANY_PVE", "failed");
			CommonHelper.hideWaitSpinnerWindow();
		}
	}
}
