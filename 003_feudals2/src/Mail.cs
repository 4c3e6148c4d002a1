/*
 * Parses one mail message from a JSON object. Keys that are missing or null leave the field at its
 * default, and any exception is logged and rethrown.
 */
using System;

namespace feudals2
{
    public class Mail
	{
        public long mailId;
        public int senderId;
        public int receiverId;
        public long time;
        public string senderName;
        public string receiverName;
        public string message;
        public bool unread;
        public int inviteId;
 
        public Mail(JSONObject jso)
        {
            try
            {
                if (!jso.isNull("id"))
                    mailId = jso.getLong("id");
                if (!jso.isNull("sender_id"))
                    senderId = jso.getInt("sender_id");
                if (!jso.isNull("receiver_id"))
                    receiverId = jso.getInt("receiver_id");
                if (!jso.isNull("time"))
                    time = jso.getLong("time");
                if (!jso.isNull("sender_name"))
                    senderName = jso.getString("sender_name");
                if (!jso.isNull("receiver_name"))
                    receiverName = jso.getString("receiver_name");
                if (!jso.isNull("message"))
                    message = jso.getString("message");
                // Defaults to 1, so a message counts as unread only when the server sends 0 and
                // GameState.currentUser is the receiver; currentUser must be set before parsing.
                int receiver_read = 1;
                if (!jso.isNull("receiver_read"))
                    receiver_read = jso.getInt("receiver_read");
                unread = false;
                if (receiverId == GameState.currentUser.id && receiver_read == 0)
                    unread = true;

                // -1 marks a mail that came without an invite_id.
                if (!jso.isNull("invite_id"))
                    inviteId = jso.getInt("invite_id");
                else
                    inviteId = -1;

            }
            catch (Exception ex)
            {
                Log.e(ex.GetType().ToString());
                Log.e(ex.Message);
                Log.e(ex.StackTrace);
                // A bare throw keeps the original stack trace for the caller after logging.
                throw;
            }
        }
	}
}
