/*
 * Reads one chat message from JSON and sets each field only when its value is not null, so null
 * values leave 0 or null.
 */
namespace feudals2
{
	/// <summary>
	/// Сообщение чата (общего или кланового) </summary>
	public class ChatMessage
	{
		public int mailId;
		public int clanId;
		public int senderId;
		public string senderName;
		public string userAvatar;
		public string message;
		public long time;

		public ChatMessage(JSONObject jso)
		{
			if (!jso.isNull("id"))
				mailId = jso.getInt("id");
			if (!jso.isNull("clan_id"))
				clanId = jso.getInt("clan_id");
			if (!jso.isNull("sender_id"))
				senderId = jso.getInt("sender_id");
			if (!jso.isNull("sender_name"))
				senderName = jso.getString("sender_name");
			if (!jso.isNull("message"))
				message = jso.getString("message");
			if (!jso.isNull("time"))
				time = jso.getLong("time");
			// A null user_avatar counts as 1. An id absent from GameState.avatarList leaves
			// userAvatar null.
			int avatar = jso.isNull("user_avatar") ? 1 : jso.getInt("user_avatar");
			if (GameState.avatarList.ContainsKey(avatar))
				userAvatar = GameState.avatarList[avatar];
		}
	}
}
