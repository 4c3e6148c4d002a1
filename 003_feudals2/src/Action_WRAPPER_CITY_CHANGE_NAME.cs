/*
 * Queues a rename of a city, then reloads that city's name and the current user's city list.
 */
namespace feudals2
{
	// wrapper id 42 (PostHelper.renameCity(cityId, newName) sends 42; DataLinks 42 (city name))
	public class Action_WRAPPER_CITY_CHANGE_NAME : AbstractAction
	{
		public const int WRAPPER_ID = 42;

		internal int cityId;
		internal string name;

		internal Action_WRAPPER_CITY_CHANGE_NAME(int cityId, string name) : base(WRAPPER_ID)
		{
			this.cityId = cityId;
			this.name = name;
		}

		public static bool create(int cityId, string name)
		{
			AbstractAction action = new Action_WRAPPER_CITY_CHANGE_NAME(cityId, name);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			// The name goes out unchanged as the second argument, after the city id.
			action.RequestKey = PostHelper.queRequest(action.WrapperId, cityId + "", name);
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			// The single name is fetched for the stored cityId.
			PostHelper.getCityName(cityId);
			// The city list is fetched for GameState.currentUser.id at finish time.
			PostHelper.getCityList(GameState.currentUser.id);
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_CITY_CHANGE_NAME", "failed");
		}
	}
}
