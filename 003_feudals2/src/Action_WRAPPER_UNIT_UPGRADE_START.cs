/*
 * Starts a unit upgrade in a building by queuing request 70 with the building id and research id.
 * eventFinish re-reads the city research queue and the current city's resources. Both outcomes
 * hide the spinner.
 */
namespace feudals2
{
	// wrapper id 70 (PostHelper.startResearch(buildingId, researchId) sends 70; DataLinks 70 (researchEvents))
	public class Action_WRAPPER_UNIT_UPGRADE_START : AbstractAction
	{
		public const int WRAPPER_ID = 70;

		internal int buildingId;
		internal int researchId;

		internal Action_WRAPPER_UNIT_UPGRADE_START(int buildingId, int researchId) : base(WRAPPER_ID)
		{
			this.buildingId = buildingId;
			this.researchId = researchId;
		}

		public static bool create(int buildingId, int researchId)
		{
			AbstractAction action = new Action_WRAPPER_UNIT_UPGRADE_START(buildingId, researchId);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, buildingId + "", researchId + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getCityResearchQueue();
			// Resources come from GameState.currentCity, because the action stores no city id of
			// its own.
			PostHelper.getCityResources(GameState.currentCity.id);
			CommonHelper.hideWaitSpinner();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_UNIT_UPGRADE_START", "failed");
			CommonHelper.hideWaitSpinner();
		}
	}
}
