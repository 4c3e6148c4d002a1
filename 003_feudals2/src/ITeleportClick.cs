/*
 * Uses a premium item to teleport the current city to the given coordinates, sent as a decimal
 * string; a premId of zero or less does nothing.
 */
namespace feudals2
{
    public class ITeleportClick : IClick
    {
        int premId;
        long coords;

        public ITeleportClick(int premId, long coords)
        {
            this.premId = premId;
            this.coords = coords;
        }

        public void onClick()
        {
            if (premId > 0)
            {
                Action_WRAPPER_USER_USE_PREMIUM_ITEM.create(premId, GameState.currentCity.id, coords.ToString());
            }
        }
    }

}
