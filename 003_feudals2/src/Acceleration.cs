namespace feudals2
{
    // Types of accelerations: the actionId of IAccelerateClick (0 building, 1 room, 2 science, 3 army, 4 troop, 5 settler, 6 destroy, 7 restore)
    public class Acceleration
    {
        public enum Type
        {
            ROOM = 1
        }
    }
}
