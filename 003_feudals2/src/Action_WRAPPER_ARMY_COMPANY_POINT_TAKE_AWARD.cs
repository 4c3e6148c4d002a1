/*
 * Queues the claim of a campaign point's award for a city, then refreshes the current campaign
 * point and that city's resources.
 */
namespace feudals2
{
	// wrapper id 127 (guess: army block, after 126 (PostHelper.skipCompanyPoint, same arguments))
	public class Action_WRAPPER_ARMY_COMPANY_POINT_TAKE_AWARD : AbstractAction
	{
		public const int WRAPPER_ID = 127;

		internal int pointId;
		internal int cityId;

		internal Action_WRAPPER_ARMY_COMPANY_POINT_TAKE_AWARD(int pointId, int cityId) : base(WRAPPER_ID)
		{
			this.pointId = pointId;
			this.cityId = cityId;
		}

		/// <summary>
		/// Like the other actions, create returns false both when the action fails to register and
		/// when the queued key is below 1.
		/// </summary>
		public static bool create(int pointId, int cityId)
		{
			AbstractAction action = new Action_WRAPPER_ARMY_COMPANY_POINT_TAKE_AWARD(pointId, cityId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// The arguments go in this order, point then city, so reordering them changes what is
			// sent.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, pointId + "", cityId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getCurrentPointForCampaign();
			// Resources are refreshed for the stored cityId, which need not be the current city.
			PostHelper.getCityResources(cityId);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_ARMY_COMPANY_POINT_TAKE_AWARD", "failed");
		}
	}
}
