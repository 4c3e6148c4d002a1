/*
 * Sends resources from a city to a clan: create queues the clan id, city id and serialized
 * resource object, and a finished request reloads the current city's resources and the user's clan
 * info, then shows a success notice. Failure does nothing.
 */
namespace feudals2
{
	public class Action_WRAPPER_USER_GIVE_RES_TO_CLAN : AbstractAction
	{
		internal int clanId;

		internal int cityId;

		internal JSONObject res;

		internal Action_WRAPPER_USER_GIVE_RES_TO_CLAN(int clanId, int cityId, JSONObject res) : base(22)
		{
			this.clanId = clanId;
			this.cityId = cityId;
			this.res = res;
		}

		public static bool create(int clanId, int cityId, JSONObject res)
		{
			AbstractAction abstractAction = new Action_WRAPPER_USER_GIVE_RES_TO_CLAN(clanId, cityId, res);
			if (!abstractAction.registered)
			{
				abstractAction.processEventFailed();
				return false;
			}
			// Passes the literal 22, the same value given to the base constructor; res.ToString()
			// means res must be non-null or this line throws.
			abstractAction.RequestKey = PostHelper.queRequest(22, string.Concat(clanId), string.Concat(cityId), res.ToString());
			if (abstractAction.RequestKey < 1)
			{
				abstractAction.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getCityResources(GameState.currentCity.id);
			PostHelper.getClanInfo(GameState.currentUser.clanId);
			NotificationControl.Show(TextConstants.SUCCESSFULLY_SENT_TO_CITADEL());
		}

		public override void eventFailed()
		{
		}
	}
}
