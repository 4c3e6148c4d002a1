/*
 * Requests the current user's city list and opens the ResourceInterface window. This click and the
 * parent click are passed so the window can navigate back.
 */
namespace feudals2
{
	/// <summary>
	/// Иконка, отображающая окно ResourceInterface.
	/// </summary>
	public class IOpenResourceInterfaceClick : IClick
	{
		private int showType;
		private IClick parentClick;
		private bool selfHeader;
		private int userId = -1;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public IOpenResourceInterfaceClick(IClick parentClick, int showType)
		{
			this.parentClick = parentClick;
			this.showType = showType;
		}
		
		/// <summary>
		/// The city list request is sent before the window is shown.
		/// </summary>
		public void onClick()
		{
			PostHelper.getCityList(GameState.currentUser.id);
			ResourceIntarfaceControl res = ((ResourceIntarfaceControl)ControlCollection.getInstance().getNamedControl("ResourceInterface"));
			res.show(this, parentClick, showType);
		}
	}
}
