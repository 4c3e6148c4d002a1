/*
 * Starts a room action in a city. create queues request 60 with the city id, room id, type and
 * forGold as four text values. eventFinish re-reads the room queue, the city rooms and the stored
 * city's resources, then hides the spinner.
 */
namespace feudals2
{
	// wrapper id 60 (guess: DataLinks 60 (rooms, roomEvents, money))
	public class Action_WRAPPER_ROOM_START : AbstractAction
	{
		public const int WRAPPER_ID = 60;

		internal int cityId;
		internal int roomId;
		internal int type;
		/// <summary>
		/// forGold is an int and is sent as its number text, so 1 becomes "1" and 0 becomes "0".
		/// </summary>
		internal int forGold;

		internal Action_WRAPPER_ROOM_START(int cityId, int roomId, int type, int forGold) : base(WRAPPER_ID)
		{
			this.cityId = cityId;
			this.roomId = roomId;
			this.type = type;
			this.forGold = forGold;
		}

		public static bool create(int cityId, int roomId, int type, int forGold)
		{
			AbstractAction action = new Action_WRAPPER_ROOM_START(cityId, roomId, type, forGold);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, cityId + "", roomId + "", type + "", forGold + "");
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			PostHelper.getRoomQueue();
			PostHelper.getCityRooms();
			PostHelper.getCityResources(cityId);
			CommonHelper.hideWaitSpinner();
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_ROOM_START", "failed");
			CommonHelper.hideWaitSpinner();
		}
	}
}
