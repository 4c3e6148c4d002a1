/*
 * A value type recording a type number, a map position and a private timeCollected. The shared
 * nameType array lists five names, and no member of the struct reads it.
 */
using System;

namespace feudals2
{
    public struct Garbage
    {
        public static string[] nameType = {
                                              "sityobjectshaystack",
                                              "sityobjectsstones",
                                              "sityobjectsplanks",
                                              "sityobjectssteelbars",
                                              "sityobjectsbag"
                                          };
        /// <summary>
        /// As a struct, a default Garbage has type, position and timeCollected all equal to 0.
        /// </summary>
        public int type; // Type garbage
        public int position; // Position where it is on the map
        private long timeCollected;
    }
}
