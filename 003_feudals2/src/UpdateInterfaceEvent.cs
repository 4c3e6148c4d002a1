namespace feudals2
{
	/// <summary>
	/// Периодическое событие обновления интерфейса (GameState.init); окна обновляют себя сами (UpdateControl, таймеры) </summary>
	public class UpdateInterfaceEvent : GameEvent
	{
		public UpdateInterfaceEvent(long finishTime, long repeatTimeout) : base(finishTime, -1, repeatTimeout)
		{
		}

		/// <summary>
		/// Поставить в очередь: первый раз через delay мс, затем каждые repeatTimeout мс </summary>
		public static void sheduleFirst(long delay, long repeatTimeout)
		{
			EventQueue.instance().Enqueue(new UpdateInterfaceEvent(ServerTimer.getCurrentServerTime() + delay, repeatTimeout));
		}

		public override void execute()
		{
		}
	}
}
