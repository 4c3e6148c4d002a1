/*
 * Holds a user's timer count, built either empty or from a JSON object whose non-null id, user_id
 * and count keys are copied.
 */
using UnityEngine;

namespace feudals2
{
    public class UserTimers
    {

        public int id;
        public Timers timer;
        public int userId;
        public int count;

        /// <summary>
        /// Leaves every field at its default: zero ints and a null timer.
        /// </summary>
        public UserTimers()
        {
        }

        public UserTimers(JSONObject jsonBonus)
        {
            if(!jsonBonus.isNull("id"))
            {
                id = jsonBonus.getInt("id");
            }

            if(!jsonBonus.isNull("user_id"))
            {
                userId = jsonBonus.getInt("user_id");
            }

            if(!jsonBonus.isNull("count"))
            {
                count = jsonBonus.getInt("count");
            }

            if(!jsonBonus.isNull("timer_id"))
            {
            }
        }
    }
}
