/*
 * Asks clan members for resources, but only when the user's clan hall contains a building of type
 * 36. Without one, an assistant window shows an explanation and the request is not sent.
 */
using feudals2;

namespace feudals2
{
    public class ICallResClick : IClick
    {
        private JSONObject jso;

        private bool hasPublicPurse = false;

        public ICallResClick(JSONObject jso)
        {
            this.jso = jso;
        }

        public void onClick()
        {
            // Scans the clan hall's buildings and stops at the first building of type 36.
            foreach (ObjectPosition building in GameState.currentUser.clanHall.buildings)
            {
                if (building.getBuildingInfo().buildingType == 36)
                {
                    hasPublicPurse = true;
                    break;
                }
            }

            if (!hasPublicPurse)
            {
                AssistantSmallControl cm = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                cm.showOneButton(TextConstants.NECESSARY_TO_CAPTURE_CLANHALL_AND_BUILD_MINISTRY(), TextConstants.OK(), new ICloseClick(cm, false));
            }
            else
            {
                // The stored JSON payload is passed unchanged along with the user's clan id.
                Action_WRAPPER_CLAN_CALL_RESOURCES.create(GameState.currentUser.clanId, jso);
            } 
        }
    }
}
