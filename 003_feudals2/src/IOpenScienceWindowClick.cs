/*
 * Opens the science window only when the city has a building of type 12. Otherwise it shows a
 * small assistant message with an OK button that closes the message.
 */
namespace feudals2
{
	/// <summary>
	/// при клике открывает окно наук (технологий)
	/// </summary>
	public class IOpenScienceWindowClick : IClick
	{
		private int category;
		private int showType;
		private IClick parentClick;
		
		public IOpenScienceWindowClick (IClick parentClick, int category, int showType)
		{
			this.parentClick = parentClick;
			this.category = category;
			this.showType = showType;
		}
		
		public void onClick()
		{
			ObjectPosition obj = CommonHelper.getCityBuildingByType(12);
			// A null result from the building lookup takes the message branch, and the science
			// window stays closed.
			if (obj == null) {
                AssistantSmallControl popUp = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
				string message = TextConstants.UNIVERSICY_REQUIRED();
				string okLabel = TextConstants.OK();
				new IOpenAssistantSmallClick(message,okLabel,new ICloseClick(popUp,false)).onClick();

			} else {
				ScienceControl wnd = (ScienceControl)ControlCollection.getInstance().getNamedControl("ScienceWindow");
				// The category and show type are passed through to the window together with this
				// click and the parent click.
				wnd.show(this, parentClick, category, showType);
			}
		}
	}
}
