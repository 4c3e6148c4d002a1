/*
 * Uses a premium item on a city: create queues the item id, city id and extra data string, and a
 * finished request hides the rename and teleport windows, then, once the tutorial is done, reloads
 * premium items, city names and map tiles, refreshes troops or city data by award type, and shows
 * a success message naming the item.
 */
namespace feudals2
{
	public class Action_WRAPPER_USER_USE_PREMIUM_ITEM : AbstractAction
	{
		internal int premId;
		internal int cityId;
		internal string data;

		internal Action_WRAPPER_USER_USE_PREMIUM_ITEM(int premId, int cityId, string data) : base(34)
		{
            this.premId = premId;
			this.cityId = cityId;
            this.data = data;
		}

		public static bool create(int premId, int cityId, string data)
		{
			AbstractAction action = new Action_WRAPPER_USER_USE_PREMIUM_ITEM(premId, cityId, data);
			if (!action.registered)
			{
				action.processEventFailed();
				return false;
			}
			action.RequestKey = PostHelper.queRequest(action.WrapperId, premId + "", cityId + "", data);
			if (action.RequestKey < 1)
			{
				action.processEventFailed();
				return false;
			}
			return true;
		}

		public override void eventFinish()
		{
			ControlCollection.getInstance().getNamedControl("ChangeName").hide();
			ControlCollection.getInstance().getNamedControl("Teleport").hide();


			// While tutorialFinish is 0 only the two windows are hidden; nothing is reloaded and
			// no message is shown.
			if (GameState.tutorialFinish == 0)
			{
				return;
			}
			PostHelper.getUserPremiumItems(GameState.currentUser.id);
			PostHelper.getCityName(cityId);
			// When cityId equals the current city's id, the same name is requested twice.
			PostHelper.getCityName(GameState.currentCity.id);
			// Tile data is requested only when a viewport cell set exists.
			if (ScreenHelper.TailViewportCells != null)
			{
				MapProtocol.GetTileData();
			}
			GameState.getMapAreaFlag = false;
			PremiumItem currentPremiumItem = GameState.dicPremiumItems[premId];
			if (currentPremiumItem != null)
			{
				// An item carrying both award types triggers both reloads; other types are
				// ignored.
				foreach (PremiumItem.AwardItem awardItem in currentPremiumItem.awards)
				{
					switch (awardItem.awardItemType)
					{
						case "mercenaries":
						PostHelper.getCityTroopList(GameState.currentCity.id);
						break;
						case "teleport":
						PostHelper.getUniversalCity(GameState.currentCity.id);
						break;
					}
				}
				// When currentState is 4, the map switch click handler runs as if clicked.
				if (GameState.currentState == 4)
				{
					ISwitchMapClick Mclick = new ISwitchMapClick();
					Mclick.onClick();
				}
				AssistantSmallControl ASControl = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
				new IOpenAssistantSmallClick(TextConstants.PREMIUM_ITEM_SUCCESS_USE() + " " + currentPremiumItem.name, TextConstants.OK(), new ICloseClick(ASControl, false)).onClick();
			}
		}

		public override void eventFailed()
		{
			Log.e("Action_WRAPPER_USER_BUY_PREMIUM_ITEM FAIL");
		}
	}
}
