/*
 * Click handler that hides all controls and shows the "MarkerName" control, passing it the map
 * tile stored at construction.
 */
using UnityEngine;

namespace feudals2
{
	public class IOpenMarkerEditClick : IClick
    {
        Vector3 tile;

        public IOpenMarkerEditClick(Vector3 tile)
        {
            this.tile = tile;
        }

        public void onClick() 
        {
            ControlHelper.hideAllControls();
            MarkerNameControl control = (MarkerNameControl)ControlCollection.getInstance().getNamedControl("MarkerName");
            control.show(tile);
        }
    }
}
