/*
 * Orders troops trained in a building. create queues request 100 with the building id, troop id
 * and count, and adds a fourth marker only for a gold purchase. eventFinish re-reads the current
 * city's production queue and resources, then hides the spinner.
 */
namespace feudals2
{
	// wrapper id 100 (PostHelper.startTroopProduction sends 100 with the same arguments ("for_gold" when for gold))
	public class Action_WRAPPER_TROOP_START : AbstractAction
	{
		public const int WRAPPER_ID = 100;

		/// <summary>
		/// cityBuildingId is a long and is sent as its full decimal text.
		/// </summary>
		internal long cityBuildingId;
		internal int troopId;
		internal int count;
		internal bool forGold;

		internal Action_WRAPPER_TROOP_START(long cityBuildingId, int troopId, int count, bool forGold) : base(WRAPPER_ID)
		{
			this.cityBuildingId = cityBuildingId;
			this.troopId = troopId;
			this.count = count;
			this.forGold = forGold;
		}

		public static bool create(long cityBuildingId, int troopId, int count, bool forGold)
		{
			AbstractAction action = new Action_WRAPPER_TROOP_START(cityBuildingId, troopId, count, forGold);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// When forGold is false the fourth argument is null, not an empty string. When it is
			// true the argument is the literal "for_gold".
			action.RequestKey = PostHelper.queRequest(action.WrapperId, cityBuildingId + "", troopId + "", count + "", forGold ? "for_gold" : null);
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getCityTroopProductionQueue(GameState.currentCity.id);
			PostHelper.getCityResources(GameState.currentCity.id);
			CommonHelper.hideWaitSpinner();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_TROOP_START", "failed");
			CommonHelper.hideWaitSpinner();
		}
	}
}
