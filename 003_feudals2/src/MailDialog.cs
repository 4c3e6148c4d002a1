/*
 * Describes a conversation summary, either parsed from a server JSON object or built from a single
 * Mail. The JSON constructor maps avatar ids to names through GameState.avatarList and tries to
 * read the message text as a nested JSON object with clan fields. The Mail constructor picks
 * whichever side is not the current user as the opponent.
 */
using System;
using System.Collections.Generic;

namespace feudals2
{
    public class MailDialog
	{
        public long mailId;
        public long time;
        public string message;
        public int opponentId;
        public string opponentName;
        public string userAvatar;
        public string opponentAvatar;
        public int countMsgs;
        public int inviteId;

        /// <summary>
        /// Mails keyed by a long value and kept in ascending key order by SortedList; neither
        /// constructor fills it.
        /// </summary>
        public SortedList<long, Mail> mailChain = new SortedList<long, Mail>();
      
        public MailDialog(JSONObject jso)
        {
            try
            {
                if (!jso.isNull("id"))
                    mailId = jso.getLong("id");
                if (!jso.isNull("time"))
                    time = jso.getLong("time");
                if (!jso.isNull("message"))
                    message = jso.getString("message");
                if (!jso.isNull("opponent_id"))
                    opponentId = jso.getInt("opponent_id");
                if (!jso.isNull("opponent_name"))
                    opponentName = jso.getString("opponent_name");
                if (!jso.isNull("count_msgs"))
                    countMsgs = jso.getInt("count_msgs");
                // The avatar id indexes GameState.avatarList directly, and index 1 is used when
                // the key is absent.
                if (!jso.isNull("opponent_avatar"))
                    opponentAvatar = GameState.avatarList[jso.getInt("opponent_avatar")];
                else
                    opponentAvatar = GameState.avatarList[1];
                if (!jso.isNull("user_avatar"))
                    userAvatar = GameState.avatarList[jso.getInt("user_avatar")];
                else
                    userAvatar = GameState.avatarList[1];

                JSONObject jomsg;
                string clanName = string.Empty;
                int clanId = 0;
                var isInvite = false;
                // Plain text messages fail to parse as JSON here. The inner catch swallows that
                // failure, so only a clan_name together with a non-zero clan_id marks an invite.
                try
                {
                    jomsg = new JSONObject(message);
                    clanName = jomsg.getString("clan_name");
                    clanId = jomsg.getInt("clan_id");
                }
                catch (Exception)
                {
                    isInvite = false;
                }
                if (!clanName.Equals(string.Empty) && clanId != 0)
                {
                    isInvite = true;
                }

                // Without invite_id, inviteId stays 0.
                if (!jso.isNull("invite_id"))
                    inviteId = jso.getInt("invite_id");

            }
            catch (Exception ex)
            {
                Log.e(ex.GetType().ToString());
                Log.e(ex.Message);
                Log.e(ex.StackTrace);
                throw;
            }
        }

        public MailDialog(Mail m)
        {
            mailId = m.mailId;
            time = m.time;
            message = m.message;
            // For example, when current user 7 is the sender and 12 the receiver, the opponent is
            // 12; otherwise it is the sender.
            opponentId = m.senderId == GameState.currentUser.id ? m.receiverId : m.senderId;
            opponentName = m.senderId == GameState.currentUser.id ? m.receiverName : m.senderName;
            opponentAvatar = string.Format("avatar_{0}_circle", 1);
            userAvatar = string.Format("avatar_{0}_circle", 1);
            countMsgs = 1;
            inviteId = m.inviteId;
        }
	}
}
