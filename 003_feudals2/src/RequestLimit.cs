using System;
using System.Diagnostics;

namespace feudals2
{
    /// <summary>
    /// Ограничение на запросы.
    /// </summary>
    public class RequestLimit
    {
        /// <summary>
        /// Таймер для отсчета времени.
        /// </summary>
        private static Stopwatch timer;
        
        /// <summary>
        /// Ограничение по количеству на необработанные запросы.
        /// </summary>
        private readonly int countLimit;

        /// <summary>
        /// Текущее количество необработанных запросов.
        /// </summary>
        private int currentCount;

        /// <summary>
        /// Ограничение по скорости запросов:
        /// минимальный интервал между запросами в миллисекундах. 0 - без ограничения.
        /// </summary>
        private readonly float requestRateLimit;

        /// <summary>
        /// Массив с метками времени запросов.
        /// </summary>
        private readonly long[] requestTimes;

        /// <summary>
        /// Индекс на последний запрос в массиве.
        /// </summary>
        private int requestTimesIndex = 0;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="_countLimit">Максимальное количество активных запросов. 0 - не ограничен.</param>
        /// <param name="maxRequestsPerSecond">Максимальное количество запросов в секунду. 0 - не ограничено.</param>
        public RequestLimit(int _countLimit, float maxRequestsPerSecond)
        {
            this.countLimit = _countLimit;
            // Converts the rate into a minimum interval in milliseconds; for example, 4 requests
            // per second gives 1000/4 = 250 ms.
            this.requestRateLimit = maxRequestsPerSecond > 0 ? 1000f/maxRequestsPerSecond : 0;
            if (maxRequestsPerSecond > 0)
            {
                // The slots start at zero, which the checks read as requests made when the shared
                // timer started.
                requestTimes = new long[3]; // only 4 last commands are counted
                Log.w("RequestLimit", String.Format("registered({0},{1}) => requestRateLimit = {2}", _countLimit, maxRequestsPerSecond, requestRateLimit));
            }
        }

        /// <summary>
        /// One stopwatch is shared by every instance, so all timestamps use the same origin.
        /// </summary>
        static RequestLimit()
        {
            RequestLimit.timer = new Stopwatch();
            RequestLimit.timer.Start();
        }

        /// <summary>
        /// Регистрация запроса.
        /// </summary>
        /// <returns>Обработка/игнор запроса.</returns>
        public bool tryRegisterRequest()
        {
            bool result = true;
            long currentTime = RequestLimit.timer.ElapsedMilliseconds;
            if (countLimit > 0 && currentCount >= countLimit)
            {
                result = false; // can't process much
                Log.w("RequestLimit", String.Format("limit0 {0}>={1}", currentCount, countLimit));
            }
            if (requestRateLimit > 0)
            {
                // not to send more requests more often than 1/requestRateLimit
                if (currentTime - requestTimes[requestTimesIndex] <= requestRateLimit/2f)
                {
                    result = false; // check last command OR
                    Log.w("RequestLimit", String.Format("limit1 {0} <= {1}", currentTime - requestTimes[requestTimesIndex], requestRateLimit/2f));
                }
                // The slot after the newest holds the oldest stored time; for example, with 250
                // ms, oldest 1000 and now 1700, (700)/3 = 233 by integer division, so the request
                // is rejected.
                if ((currentTime - requestTimes[requestTimesIndex == 2 ? 0 : requestTimesIndex + 1])/3 <= requestRateLimit)
                {
                    result = false; // check last 4 commands
                    Log.w("RequestLimit", String.Format("limit2 {0} <= {1}", (currentTime - requestTimes[requestTimesIndex == 2 ? 0 : requestTimesIndex + 1])/3, requestRateLimit));
                }    
            }

            // If the thing inspected is allowed to go, then remember the query. Used by both these checks.
            if (result)
            {
                // Counted only on success, so freeRegisteredRequest must be called exactly once
                // per true result.
                currentCount++;
                if (requestRateLimit > 0)
                {
                    // Advancing before writing keeps requestTimesIndex on the newest time and
                    // overwrites the oldest.
                    requestTimesIndex++;
                    requestTimesIndex = requestTimesIndex%3;
                    requestTimes[requestTimesIndex] = currentTime;
                    Log.w("RequestLimit", String.Format("registered times: {0} - {1} - {2} index at {3}", requestTimes[0], requestTimes[1], requestTimes[2], requestTimesIndex));
                }
            }

            return result;
        }

        /// <summary>
        /// Закончил обработку запроса.
        /// </summary>
        public void freeRegisteredRequest()
        {
            // There is no lower bound, so an unmatched call drives the count below zero.
            this.currentCount--;
        }
    }
}
