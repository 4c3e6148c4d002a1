/*
 * Sends a resource help request to the given user with the stored JSON payload.
 */
using feudals2;

namespace feudals2
{
    public class IClanGiveResourcesClick : IClick
    {
        private int userId;
        private JSONObject jso;

        public IClanGiveResourcesClick(int userId, JSONObject jso)
	    {
	        this.userId = userId;
            this.jso = jso;
	    }

        public void onClick()
        {
            Action_WRAPPER_CLAN_GIVE_RESOURCES_HELP.create(userId, jso);
        }
    }
}
