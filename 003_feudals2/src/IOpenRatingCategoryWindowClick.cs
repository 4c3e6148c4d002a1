/*
 * Opens the rating category window, handing it this click, the parent click and the show type.
 */
namespace feudals2
{
	/// <summary>
	/// различные иконки
	/// </summary>
	public class IOpenRatingCategoryWindowClick : IClick
	{
		private IClick parentClick;
		private int showType;

		public IOpenRatingCategoryWindowClick (IClick parentClick, int showType)
		{
			this.parentClick = parentClick;
			this.showType = showType;
		}

		public void onClick()
		{
			RatingCategoryControl rcc = ((RatingCategoryControl)ControlCollection.getInstance().getNamedControl("RatingCategory"));
			rcc.show(this, parentClick, showType);
		}
	}
}
