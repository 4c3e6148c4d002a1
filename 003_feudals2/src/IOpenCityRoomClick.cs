/*
 * Click handler that hides the viewport, calls PostHelper.getRoomQueue, and then shows the "Rooms"
 * control, passing it this click and its parent click.
 */
namespace feudals2
{
	public class IOpenCityRoomClick:IClick
	{
		IClick parentClick;
		int showType;

		public IOpenCityRoomClick(IClick parentClick, int showType)
		{
			this.parentClick = parentClick;
			this.showType = showType;
		}

		public void onClick()
		{
			ControlHelper.hideViewPort();
			PostHelper.getRoomQueue();
			
			CityRoomControl control = (CityRoomControl)ControlCollection.getInstance().getNamedControl("Rooms");
			control.show(this, parentClick, showType);
		}
	}
}
