/*
 * Turns a received ClanPost message into a local ClanPost.
 */
namespace feudals2 {
    public class ClanPost {
        public int id;
        public string name;
        public int rang;
        public int object_type;

        /// <summary>
        /// The name is qualified because the local class has the same name.
        /// </summary>
        internal ClanPost(Com.synelix.proto.ClanPost p) {
            id = p.Id;
            // The message carries a string key, which is resolved to display text here.
            name = LocalizedStrings.getString(p.Name);
            rang = p.Rang;
            object_type = p.ObjectType;
        }
    }
}
