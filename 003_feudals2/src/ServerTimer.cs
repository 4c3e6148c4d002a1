using System;
using System.Diagnostics;

namespace feudals2
{
	/// <summary>
	/// Серверное время
	/// </summary>
	public class ServerTimer
	{
		// Точное время
		private static Stopwatch systemTimer;
		// Сдвиг относительно системного точного времени к серверному времени 
		public static long timeShiftToSystemTime;
		// Сдвиг относительно системного точного времени к календарному времени 
		public static long timeShiftToCalendarTime;

		/// <summary>
		/// Запускаем секундомер с точным подсчетом времени
		/// </summary>
		static ServerTimer()
		{
			// Started in the static constructor, so elapsed time counts from the class's first
			// use. The stopwatch does not follow later changes to the system clock.
			systemTimer = new Stopwatch();
			systemTimer.Start();

			// Рассчитываем сдвиг относительно календарного времени
			// Записываем календарное время
			timeShiftToCalendarTime = CommonHelper.CurrentTimeMillis();
			// Вычитаем точное время с секундомера
			timeShiftToCalendarTime -= systemTimer.ElapsedMilliseconds;
		}

		/// <summary>
		/// Точное время от запуска секундомера. Использовать только для анимаций 
		/// </summary>
		public static long getCurrentServerTimeForAnimation()
		{
			return systemTimer.ElapsedMilliseconds;
		}

		/// <summary>
		/// Получить серверное время
		/// </summary>
		public static long getCurrentServerTime() 
		{
			// Zero means no server time was received yet, so the device clock is used instead.
			if (timeShiftToSystemTime != 0)
            {
				// Серверное время == точное системное время секундомера + сдвиг времени на сервере
                return systemTimer.ElapsedMilliseconds + timeShiftToSystemTime;
            }
            else
            {
                return CommonHelper.CurrentTimeMillis();
            }
		}
		
		/// <summary>
		/// Серверное время в секундах
		/// </summary>
		public static long CurrentServerTimeInSecond {
			get {
				// Integer division truncates: 1999 ms gives 1 s.
				return getCurrentServerTime() / 1000;
			}
		}
		
		/// <summary>
		/// Инициализируем сдвиг к серверному времени
		/// </summary>
		public static void initTimeShift(double currentServerTime)
		{
			// Rounds to whole milliseconds and, unlike the long overload, applies no lower bound.
			timeShiftToSystemTime = (long)Math.Round(currentServerTime - systemTimer.ElapsedMilliseconds);
		}

		/// <summary>
		/// Inits the time shift.
		/// </summary>
		/// <param name="currentServerTime">Current server time.</param>
		public static void initTimeShift(long currentServerTime)
		{
			// Values at or below this threshold are ignored and the previous shift stays.
			if (currentServerTime > 1402470723000)
			{
				timeShiftToSystemTime = currentServerTime - systemTimer.ElapsedMilliseconds;
			}
		}

		/// <summary>
		/// Рассчитать календарное локальное время, через системное
		/// </summary>
		public static long CurrentLocalTime {
			get {
				if (timeShiftToCalendarTime != 0)
				{
					// Локальное время == точное системное время секундомера + сдвиг 
					return systemTimer.ElapsedMilliseconds + timeShiftToCalendarTime;
				}
				else
				{
					return CommonHelper.CurrentTimeMillis();	
				}
			}
		}
		
		/// <summary>
		/// Рассчитать календарное локальное время, через серверное
		/// </summary>
		public static long convertToLocalTime(long unixTime){
			
			if(timeShiftToCalendarTime != 0)
            {
                // unixTime is in seconds. Example: 1000 s with a server shift of 5000 and a
                // calendar shift of 2000 gives 997000 ms.
                return unixTime * 1000 - timeShiftToSystemTime + timeShiftToCalendarTime;
            }
            else
            {
                return unixTime * 1000;
            }		
		}
	}
}
