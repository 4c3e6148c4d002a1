/*
 * Sends settlers from the current city to the tile packed as x*10000 + y, then hides the control;
 * tile (12, 34) becomes 120034.
 */
using UnityEngine;

namespace feudals2
{
    public class ISendSettlersClick : IClick
    {
        private Control cntrl;
        private Vector3 tile;

        public ISendSettlersClick(Control cntrl, Vector3 tile)
        {
            this.cntrl = cntrl;
            this.tile = tile;
        }

        public void onClick()
        {
            Action_WRAPPER_SETTLER_SEND.create(GameState.currentCity.id, ((int)tile.x) * 10000 + (int)tile.y);
            cntrl.hide();
        }
    }
}
