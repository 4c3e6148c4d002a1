/*
 * Describes one world-map gift with a type, a string position and a count of awards left. setAwd
 * builds its award from a name and a number.
 */
using System;

namespace feudals2
{
    public class GiftWorldMap
    {

        public int type;
        public string position;
        /// <summary>
        /// Holds the award's resource name and a number that setAwd fills from resCountOrId.
        /// </summary>
        public class awd
        {
            public String resName;
            public int param;
            public awd()
            {
            }

        }
        public awd award;
        public int awardsLeft;

        public static string[] nameType =
                                          {
                                              "mapobjectcarriage",
                                              "mapobjectcart",
                                              "mapobjectvehicle"
                                          };
        /// <summary>
        /// Creates a new awd on every call instead of editing the old one, so a reference taken
        /// earlier keeps its previous values.
        /// </summary>
        public void setAwd(string resName, int resCountOrId)
        {
            award = new awd();
            award.resName = resName;
            award.param = resCountOrId;
        }
    }

}
