namespace feudals2
{
	/// <summary>
	/// Base class for in game event (for timers, timeouts and other lazy actions)
	/// </summary>
	public abstract class GameEvent
	{
		/// <summary>
		/// Event unique ID (autocalculated GetHashCode)
		/// </summary>
		public int eventId;

		/// <summary>
		/// Desribes time in ms since 01.01.1970 when event should be finished/performed 
		/// </summary>
		public long finishTime;

		/// <summary>
		/// How many time event should be repeated. -1 - unlimited
		/// </summary>
		public long repeatCount;

		/// <summary>
		/// Repeat events have time space between.  
		/// </summary>
		public long repeatTimeout;

		/// <summary>
		/// Mark event to remove from queue
		/// </summary>
		public bool isCanceled;

		public abstract void execute();

		public GameEvent(long finishTime, long repeatCount, long repeatTimeout)
		{
			this.eventId = this.GetHashCode(); //Unique game event Id
			this.finishTime = finishTime;
			this.repeatCount = repeatCount;
			this.repeatTimeout = repeatTimeout;
		}

		public GameEvent(long finishTime) : this(finishTime, 0, 0)
		{
		}

		public GameEvent() : this(ServerTimer.getCurrentServerTime(), 0, 0)
		{
		}
	}
}
