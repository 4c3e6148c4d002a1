namespace feudals2
{
	/// <summary>
	/// при клике показывает уведомление с текстом
	/// </summary>
	public class IOpenNotificationClick : IClick
	{
		private string text;

		public IOpenNotificationClick(string text)
		{
			this.text = text;
		}

		public void onClick()
		{
			NotificationControl.Show(text);
		}
	}
}
