/*
 * Queues a room-start action for the current city, carrying the room's id, type and gold flag,
 * then shows a wait spinner on the pressed button.
 */
namespace feudals2
{

    public class IStartRoomClick : IClick
    {
        Room room;
        int forGold;
        UnityEngine.GameObject buttonGO;
        public IStartRoomClick(Room room, int forGold, UnityEngine.GameObject buttonGO)
        {
            this.room = room;
            this.forGold = forGold;
            this.buttonGO = buttonGO;
        }

        public void onClick()
        {
            CityRoomControl building = (CityRoomControl)ControlCollection.getInstance().getNamedControl("Rooms");
            Action_WRAPPER_ROOM_START.create(GameState.currentCity.id, room.id, room.type, forGold);
            CommonHelper.showWaitSpinner(buttonGO);
        }
    }

}
