/*
 * Polls chat and reschedules itself. A positive GameState.currentChatCategory reads
 * GameState.clanChat, otherwise GameState.chat; with stored messages it asks for those after the
 * last one's time, else for the last 50. The next poll, stored in GameState.evChat, is due 1,000
 * ms later while the Chat control's showChat is set, else 10,000 ms later.
 */
using System.Linq;

namespace feudals2
{
	public class GetNewChatMessagesEvent : GameEvent
	{
		public const long DELTA_TIME = 10000;
		public GetNewChatMessagesEvent(long finishTime) : base(finishTime)
		{
		}

		public override void execute()
		{
			if (GameState.currentChatCategory > 0)
			{
				if (GameState.clanChat.Count > 0)
				{
					PostHelper.getChatMessagesAfter(GameState.clanChat.Last().Value.time, GameState.currentChatCategory);
				}
				else
				{
					PostHelper.getLastChatMessages(50, GameState.currentChatCategory);
				}
			}
			else if (GameState.chat.Count > 0)
			{
				PostHelper.getChatMessagesAfter(GameState.chat.Last().Value.time, GameState.currentChatCategory);
			}
			else
			{
				PostHelper.getLastChatMessages(50, GameState.currentChatCategory);
			}

			long newTime = ServerTimer.getCurrentServerTime();
			ChatControl pCont = (ChatControl) ControlCollection.getInstance().getNamedControl("Chat");

			if (pCont.showChat)
			{
				newTime += 1000;
			}
			else
			{
				newTime += 10000;
			}

			GameState.evChat = new GetNewChatMessagesEvent(newTime);
			EventQueue.instance().Enqueue(GameState.evChat);
		}
	}
}
