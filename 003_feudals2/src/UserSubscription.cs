/*
 * Builds a user's subscription record from a JSON object. Each field is copied only when its key
 * is present and non-null, so missing keys keep their zero or false defaults. The subscription is
 * looked up in the shared GameState.dicSubscriptions, so that dictionary must be filled first.
 */
using UnityEngine;

namespace feudals2
{
    public class UserSubscription
    {

        public int id;
        public int userId;
        public Subscription subscription;
        public long made;
        public long expire;
        public bool notice;

        public UserSubscription(JSONObject jsonBonus)
        {
            if(!jsonBonus.isNull("id"))
            {
                id = jsonBonus.getInt("id");
            }

            if(!jsonBonus.isNull("user_id"))
            {
                userId = jsonBonus.getInt("user_id");
            }

            if(!jsonBonus.isNull("made"))
            {
                made = jsonBonus.getInt("made");
            }

            if(!jsonBonus.isNull("expire"))
            {
                expire = jsonBonus.getInt("expire");
            }

            // Only a present value of exactly 1 sets notice; 0, 2 or a missing key all give false.
            if(!jsonBonus.isNull("notice") && jsonBonus.getInt("notice") == 1)
            {
                notice = true;
            }
            else
            {
                notice = false;
            }

            // A missing id or an id absent from the dictionary leaves subscription null.
            if(!jsonBonus.isNull("subscription_id") && GameState.dicSubscriptions.ContainsKey(jsonBonus.getInt("subscription_id")))
            {
                subscription = GameState.dicSubscriptions[jsonBonus.getInt("subscription_id")];
            }
        }
    }
}
