/*
 * Picks the premium item that drives the Teleport control and shows the control with that item's
 * id and the stored coordinates.
 */
using UnityEngine;

namespace feudals2
{
    public class IOpenTeleport : IClick
    {
        /// <summary>
        /// -1 marks the no-argument constructor and selects item 27; any other value is passed to
        /// the control as the target.
        /// </summary>
        private long coords = -1;

        public IOpenTeleport(long coords)
        {
            this.coords = coords;
        }

        public IOpenTeleport()
        {
        }

        public void onClick()
        {
            PremiumItem item = null;

            if (coords == -1)
            {
                item = GameState.dicPremiumItems[27];
            } 
            else
            {
                var teleportBuiding = CommonHelper.getCityBuildingByType(19);

                // Example: with no type-19 building and the current city being the capital, both
                // tests fail and the else branch runs. A type-19 building at level 3 also lands
                // there, while level 5 or more selects item 26. In the else branch the user's own
                // item 29 is preferred, with 26 as the fallback.
                if ((teleportBuiding == null && GameState.currentUser.capitalId != GameState.currentCity.id) || (teleportBuiding != null && teleportBuiding.buildingLevel >= 5)) 
                {
                    item = GameState.dicPremiumItems[26];
                } 
                else
                {
                    if (GameState.currentUser.getUserPremiumItemById(29) != null)
                    {
                        item = GameState.currentUser.getUserPremiumItemById(29).item;
                    }

                    if (item == null)
                    {
                        item = GameState.dicPremiumItems[26];
                    }
                }
            }

            if (item != null)
            {
                var cntrl = (TeleportControl)ControlCollection.getInstance().getNamedControl("Teleport");
                cntrl.show(item.id, coords);
            }
        }
    }
}
