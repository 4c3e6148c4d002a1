namespace feudals2
{
	/// <summary>
	/// Типы и подтипы событий квестов. Кроме этих: 1 - касание карты (1 - тайл, 2 - объект; MapTaps),
	/// 5 - армия (7 - отправка; SendArmyUnitsControl), 6 - окна (1 - скрыто, 2 - показано; API) </summary>
	public class QuestConstants
	{
		public const int EVENT_TYPE_BUILD = 2;
		public const int BUILD_SCIENCE = 3;

		// p2 - id квеста сервера, p3 - его состояние: 0 - нет такого, 1 - не взят, 2 - не выполнен, 3 - выполнен
		public const int EVENT_TYPE_COMPLETE = 3;
		public const int COMPLETE_MAIN = 1;

		public const int EVENT_TYPE_CAPTURE = 4;
		public const int CAPTURE_ZONE = 1;
	}
}
