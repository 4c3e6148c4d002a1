/*
 * Builds a gem record from a proto message. Name and description pass through
 * LocalizedStrings.getString, while id, image and probability are copied as they are. The static
 * gems dictionary is shared by all callers, and nothing here fills it.
 */
using System;

namespace feudals2
{
    public class Gem
    {
        /// <summary>
        /// Five numbered constants from 1 to 5, with no zero value among them.
        /// </summary>
        public const int YELLOW = 1;
        public const int BLUE = 2;
        public const int GREEN = 3;
        public const int WHITE = 4;
        public const int BLACK = 5;

        public int id;
        public String name;
        public String image;
        public String description;
        public float probability;

        /// <summary>
        /// The dictionary is created empty with the type; the constructor does not add the new gem
        /// to it.
        /// </summary>
        public static System.Collections.Generic.Dictionary<int, Gem> gems = new System.Collections.Generic.Dictionary<int, Gem>();

        public Gem(global::Com.synelix.proto.Gem gem)
        {
            this.id = gem.getId();
            this.name = LocalizedStrings.getString(gem.getName());
            this.image = gem.getImage();
            this.description = LocalizedStrings.getString(gem.getDescription());
            this.probability = gem.getProbability();
        }

    }
}
