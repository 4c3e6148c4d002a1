namespace feudals2
{
	/// <summary>
	/// Иконка, отображающая окно с прогрессами.
	/// </summary>
	internal class IOpenProgressAgregatorClick : IClick
	{
		private int category = -1;

		/// <summary>
		/// Конструктор
		/// </summary>
		public IOpenProgressAgregatorClick()
		{
		}

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="category">Категория отображаемого окна с прогрессами.</param>
		public IOpenProgressAgregatorClick(int category)
		{
			this.category = category;
		}

		/// <summary>
		/// Событие клика. Отображает окно выбранной категории.
		/// </summary>
		public void onClick()
		{
			ProgressAgregatorControl pac = ((ProgressAgregatorControl)ControlCollection.getInstance().getNamedControl("ProgressAgregator"));
			if (pac.category == this.category && pac.showProgresses == true)
			{
				pac.show(-1);
			}
			else
			{
				pac.show(this.category);
			}
		}
	}
}
