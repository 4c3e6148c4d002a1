/*
 * Represents a settlers movement as a game event, storing the movement id, city, target cell and
 * its start and finish times.
 */
using UnityEngine;

namespace feudals2
{
    public class SettlersMovementEvent : GameEvent
    {
        public int id;
        public int cityId;
        public long cellCoordinates;
        public long startTime;
        public SettlersMovementEvent(int id, int cityId, long cellCoordinates, long startTime, long finishTime)
        {
            this.id = id;
            this.cityId = cityId;
            this.cellCoordinates = cellCoordinates;
            // Both times are multiplied by 1000, so a start of 12 is stored as 12000, on the
            // millisecond scale the other events use with the server clock.
            this.startTime = startTime * 1000;
            this.finishTime = finishTime * 1000;
        }

        public override void execute()
        {
            
        }
        
    }
}
