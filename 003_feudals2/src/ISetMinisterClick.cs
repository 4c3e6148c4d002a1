/*
 * Assigns a clan post to a user with a single request; the post value is passed through unchanged.
 */
using UnityEngine;

namespace feudals2
{
    public class ISetMinisterClick : IClick
    {
        private int post;
        private int userId;

        public ISetMinisterClick(int userId, int post)
        {
            this.userId = userId;
            this.post = post;
        }

        public void onClick()
        {
            PostHelper.clanSetPost(userId, post);
        }
    }
}
