/*
 * Copies one clan level's id, member count, clan points and speed from an InfoClanLevel message
 * into public fields.
 */
namespace feudals2 {
    using Com.synelix.proto;

    public class ClanLevel {
        public  int id;
        public  int userCount;
        public  int clanPoints;
        public  int speed;

        internal ClanLevel(InfoClanLevel p) {
            this.id = p.Id;
            this.userCount = p.UserCount;
            this.clanPoints = p.ClanPoints;
            this.speed = p.Speed;
        }
    }
}
