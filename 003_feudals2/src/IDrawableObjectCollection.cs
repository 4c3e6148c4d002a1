/*
 * Keeps process-wide caches of map objects and animated objects keyed by name. Each one is created
 * on first request through its own factory, and the stored instance is returned afterwards. Map
 * objects loaded from binary data and map objects built from a plain image share one dictionary,
 * whose values AllMapObjects exposes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    public class IDrawableObjectCollection
    {
        private static Dictionary<string, MapObject> moCollection = new Dictionary<string, MapObject>();
        private static Dictionary<string, AnimatedObject> aoCollection = new Dictionary<string, AnimatedObject>();

        private static void getTypeByName(MapObject mapObject)
        {
        }

        public static AnimatedObject getAnimatedObject(string animatedObjectName)
        {
            if (aoCollection.ContainsKey(animatedObjectName))
                return aoCollection[animatedObjectName];

            AnimatedObject ao = AnimatedObject.create(animatedObjectName);
            if (ao != null)
            {
                aoCollection.Add(animatedObjectName, ao);
                getTypeByName(ao);
            }

            return ao;
        }

        public static MapObject getMapObject(string mapObjectName)
        {
            // The key includes the "bin/" prefix, so the same bare name fetched through
            // getMapObjectFromImage is cached under a separate entry.
            mapObjectName = "bin/" + mapObjectName;

            if (moCollection.ContainsKey(mapObjectName))
                return moCollection[mapObjectName];

            MapObject mapObject = MapObject.create(mapObjectName);
            // A null result is not cached, so a failed creation is tried again on the next call
            // with that name.
            if (mapObject != null)
            {
                moCollection.Add(mapObjectName, mapObject);
                getTypeByName(mapObject);
            }

            return mapObject;
        }

        public static MapObject getMapObjectFromImage(string imageName)
        {
            if (moCollection.ContainsKey(imageName))
                return moCollection[imageName];

            MapObject mapObject = MapObject.fromImage(imageName);
            if (mapObject != null)
            {
                moCollection.Add(imageName, mapObject);
            }

            return mapObject;
        }

        public static ICollection<MapObject> AllMapObjects
        {
            get
            {
                return moCollection.Values;
            }
        }
    }
}
