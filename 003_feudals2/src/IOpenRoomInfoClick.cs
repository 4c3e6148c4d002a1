/*
 * Hides the Rooms control and opens the RoomInfo window for the given room. This click and the
 * parent click are passed so the window can navigate back.
 */
namespace feudals2
{
/// <summary>
/// открывает окно с информацией о палате
/// </summary>
public class IOpenRoomInfoClick : IClick
{
	private Room room;
		private IClick parentClick;
		private int showType;
	public IOpenRoomInfoClick(IClick parentClick, Room room, int showType){
		this.room = room;
		this.parentClick = parentClick;
		this.showType = showType;
	}

	public void onClick(){
		CityRoomControl roomControl = (CityRoomControl)ControlCollection.getInstance().getNamedControl("Rooms");
		roomControl.hide();
		RoomInfoControl roomInfo = (RoomInfoControl)ControlCollection.getInstance()	.getNamedControl("RoomInfo");
		roomInfo.show(this, parentClick, room, showType);
	}
}
}
