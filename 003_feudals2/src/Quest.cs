namespace feudals2
{
	/// <summary>
	/// Типы квестов сервера (ServerQuest.type); между REGULAR и TUTORIAL - дополнительные </summary>
	public class Quest
	{
		public const int ADVENTURE = 0;
		public const int REGULAR = 1;
		public const int TUTORIAL = 6;
		public const int CAMPAIGN = 7;

		// карточек каждого вида в окне квестов
		public const int MAX_VISIBLE = 4;
	}
}
