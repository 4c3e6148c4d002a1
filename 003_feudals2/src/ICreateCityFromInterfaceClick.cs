/*
 * Closes the current window and opens the city founding window, either at the current city's cell
 * or at coordinates given by a map tile.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class ICreateCityFromInterfaceClick : IClick
    {
        private Control ctrl;
        private Vector3 coords;
        private bool fromMapTile;

        public ICreateCityFromInterfaceClick(Control ctrl)
        {
            this.ctrl = ctrl;
            this.fromMapTile = false;
        }

        public ICreateCityFromInterfaceClick(Control ctrl, Vector3 coords, bool fromMapTile)
        {
            this.ctrl = ctrl;
            this.fromMapTile = fromMapTile;
            this.coords = coords;
        }

        public void onClick()
        {
            // The window is hidden before the null check, so a click with no current city still
            // closes it.
            ctrl.hide();
            if (GameState.currentCity == null)
            {
                return;
            }
            else if (!fromMapTile)
            {
                // Requests a random free coordinate, then opens the founding window at the current
                // city's cell, truncated to whole numbers.
                PostHelper.getRandomFreeCord();
                CreateCityFromInterfaceControl cntrl = (CreateCityFromInterfaceControl)ControlCollection.getInstance().getNamedControl("FoundCity");
                cntrl.show(new Vector3((int)(GameState.currentCity.cellCoordinates.x), (int)(GameState.currentCity.cellCoordinates.y)), fromMapTile);
            }
            else
            {
                // A map tile click hides all controls first, then opens the founding window at the
                // stored tile coordinates.
                ControlHelper.hideAllControls();
                CreateCityFromInterfaceControl cntrl = (CreateCityFromInterfaceControl)ControlCollection.getInstance().getNamedControl("FoundCity");
                cntrl.show(this.coords, fromMapTile);
            }
        }

    }
}
