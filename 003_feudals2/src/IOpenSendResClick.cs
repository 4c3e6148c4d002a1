namespace feudals2
{
	/// <summary>
	/// при клике открывает окно отправки ресурсов: type 1 - еда в цитадель клана, 2 - ресурсы в город cityId (без него - в GameState.targetCity)
	/// </summary>
	public class IOpenSendResClick : IClick
	{
		private IClick parentClick;
		private int type;
		private int cityId = -1;

		public IOpenSendResClick(int type)
		{
			this.type = type;
		}

		public IOpenSendResClick(IClick parentClick, int type, int cityId)
		{
			this.parentClick = parentClick;
			this.type = type;
			this.cityId = cityId;
		}

		public void onClick()
		{
			if (cityId != -1)
			{
				PostHelper.getCityInfo(cityId);
			}
			else if (type == SendResourcesControl.SEND_TO_CITADEL)
			{
				PostHelper.getCityInfo(GameState.currentUser.clan.clanHallId);
			}
			SendResourcesControl control = (SendResourcesControl)ControlCollection.getInstance().getNamedControl("SendRes");
			control.show(this, parentClick, type);
		}
	}
}
