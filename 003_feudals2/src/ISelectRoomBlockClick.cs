/*
 * Marks a room card as active in the Rooms control, passing the selection object and room captured
 * at construction.
 */
using UnityEngine;

namespace feudals2
{
    public class ISelectRoomBlockClick : IClick
    {
        private GameObject select;
        private Room room;

        public ISelectRoomBlockClick(GameObject select, Room room)
        {
            this.select = select;
            this.room = room;
        }

        public void onClick()
        {
            var cntrl = (CityRoomControl) ControlCollection.getInstance().getNamedControl("Rooms");
            cntrl.setCardActive(select, room, true);
        }
    }
}
