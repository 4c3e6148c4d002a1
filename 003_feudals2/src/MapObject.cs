/*
 * Describes a drawable map object and loads it either from a binary asset or from a single image.
 * The binary loader reads a fixed sequence of header values, then named layers, then clickable
 * areas. It routes each layer by name prefix into the idle, build, upgrade or main list, and grows
 * one bounding box over every non-main layer. draw picks one of those lists from the active flag
 * and a state number, then draws it back to front with one frame per layer. A static helper orders
 * two tile footprints for depth sorting.
 */
using System.IO;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace feudals2
{
    public class MapObject : BaseDrawableObject
    {
        public const int WLL = Actions.OBJECT_TYPE_WALL;
        public const int SPT = 32;
        /// <summary>
        /// Equals the type value that MapTaps.tapMapObject handles as a garbage tap.
        /// </summary>
        public const int GAR = 34;
        public int? id;
        public string name;
        /// <summary>
        /// Set to 1 by fromStream and 2 by fromImage; it is separate from the public type field,
        /// which no code here sets.
        /// </summary>
        private int objectType;
        public string buildingName;
        public string buildingBriefDescription;
        public int? isReligious;
		public int? forCitadel;

        private int layersCount;

        public int areasCount;
        /// <summary>
        /// Must be assigned before getBuildingInfoByBuildingId is called; neither factory fills it.
        /// </summary>
        public SortedDictionary<int, BuildingInfo> buildingInfo;
        public int location;
        protected internal IList<Layer> layers = new List<Layer>();
        protected internal IList<Layer> idleLayers = new List<Layer>();
        protected internal IList<Layer> upgradeLayers = new List<Layer>();
        protected internal IList<Layer> buildLayers = new List<Layer>();
        public IList<Rectangle> areas = new List<Rectangle>();
        public Point tileSize = new Point();
		public Vector3 offset = new Vector3();
        public bool blocked = true;
        public Rectangle rectangle = new Rectangle(0, 0, 0, 0);
        public int type = -1;

        /// <summary>
        /// Width and height of the box covering all idle, build and upgrade layers, with idleOffset
        /// as its top-left corner. When no such layer exists, both factories leave idleOffset equal
        /// to size and idleSize equal to minus size.
        /// </summary>
        public Vector3 idleSize = new Vector3();
		public Vector3 idleOffset = new Vector3();

        protected internal MapObject()
        {

        }

        public MapObject(string name, Vector3 size)
        {
            this.name = name;
            this.size.x = size.x;
            this.size.y = size.y;
            rectangle.Width = size.x;
            rectangle.Height = size.y;
        }

        public int getObjectType()
        {
            return objectType;
        }

        public void setObjectType(int objectType)
        {
            this.objectType = objectType;
        }

        /// <summary>
        /// Linear scan over the values; the first match wins, and null is returned when nothing
        /// matches.
        /// </summary>
        public virtual BuildingInfo getBuildingInfoByBuildingId(int buildingId)
        {
            foreach (BuildingInfo tempInfo in buildingInfo.Values)
            {
                if (tempInfo.buildingId == buildingId)
                    return tempInfo;
            }
            return null;
        }

        protected void setSize(float sizeX, float sizeY)
        {
            size.x = sizeX;
            size.y = sizeY;
            rectangle.Width = sizeX;
            rectangle.Height = sizeY;
        }

        // Тестовая версия для нового алгоритма сортировки объектов по z-оси
        public static bool isFirstBehindSecond(Point tile1, int tileWidth1, int tileHeight1, Point tile2, int tileWidth2, int tileHeight2)
        {
            // Returns true when the first footprint should be drawn behind the second. For
            // example, take tile1 at (0,0) sized 2x2 and tile2 at (5,5) sized 1x1. value1 is 2
            // because both of tile1's near edges lie at or before tile2's far edges, value2 is 0,
            // so the result is true. The first rule only ever returns true; an equal or lower
            // count falls through to the corner rules.
            int value1 = 0, value2 = 0;
            //первое правило: если хоть одной гранью тайла первый объект пересекает грань второго рисуем
            //сравниваем грани без пересечения углов
            if (tile1.x <= tile2.x + tileWidth2)
                value1++;
            if (tile1.y <= tile2.y + tileHeight2)
                value1++;
            if (tile2.x <= tile1.x + tileWidth1)
                value2++;
            if (tile2.y <= tile1.y + tileHeight1)
                value2++;
            if (value1 > value2) return true;
            //второе правило: нет пересечения граней - сравниваем углы
            value1 = tile1.x + tile1.y;
            value2 = tile2.x + tile2.y;
            if (value1 < value2) return true;
            if (value1 > value2) return false;
            //третье правило: в случае совпадения координаты левого угла
            if (tile1.x < tile2.x) return true;
            if (tile1.x > tile2.x) return false;
            //четвертое правило: сравниваем размер тайла чем больше, тем дальше
            value1 = tileWidth1 + tileHeight1;
            value2 = tileWidth2 + tileHeight2;
            if (value1 < value2) return true;
            // Identical footprints tie on every rule and give false. For example, both at (3,3)
            // sized 1x1 compare 2 vs 2, sum 6 vs 6, x 3 vs 3 and size 2 vs 2.
            return false;
        }

        /// <summary>
        /// Reads the asset through AssetsWrapper and parses it with fromStream, which returns the
        /// object even when reading stopped part way.
        /// </summary>
        public static MapObject create(string filename)
        {
            ReadBinaryData input = AssetsWrapper.getDataReader(filename);
            return fromStream(input);
        }

        /// <summary>
        /// Builds an unblocked single-layer object sized to the image's layer, with zero tile size
        /// and no areas. Because no idle layers exist, idleOffset equals size and idleSize is its
        /// negative.
        /// </summary>
        public static MapObject fromImage(string imageName)
        {
            MapObject mapObject = new MapObject();
            mapObject.id = 0;
            mapObject.name = imageName;
            mapObject.objectType = 2;
            mapObject.blocked = false;
			mapObject.offset.x = mapObject.offset.y = 0;
            mapObject.tileSize.x = mapObject.tileSize.y = 0;

            mapObject.layersCount = 1;

            Layer l = Layer.fromImage(imageName);
            mapObject.layers.Add(l);

            mapObject.size.x = l.layerSize.x;
            mapObject.size.y = l.layerSize.y;

            mapObject.idleSize.x = 0;
            mapObject.idleSize.y = 0;
            mapObject.idleOffset.x = mapObject.size.x;
            mapObject.idleOffset.y = mapObject.size.y;

            mapObject.idleSize.x -= mapObject.idleOffset.x;
            mapObject.idleSize.y -= mapObject.idleOffset.y;

            mapObject.areasCount = 0;

            return mapObject;
        }

        private static MapObject fromStream(ReadBinaryData input)
        {
            MapObject mapObject = new MapObject();
            try
            {
                // Field order in the binary data: id, name, blocked flag, size, offset, tile size,
                // layer count, then each layer as a name followed by layer data, then the area
                // count and the areas.
                mapObject.id = input.ReadInt();
                mapObject.name = input.ReadString();
                mapObject.objectType = 1;

                int blocked = input.ReadInt();

                // A stored 1 means not blocked; every other value, including 0, marks the object
                // as blocked.
                if (blocked == 1)
                    mapObject.blocked = false;
                else mapObject.blocked = true;


                mapObject.size.x = input.ReadInt();
                mapObject.size.y = input.ReadInt();

                mapObject.offset.x = input.ReadInt();
                mapObject.offset.y = input.ReadInt();


                mapObject.tileSize.x = input.ReadInt();
                mapObject.tileSize.y = input.ReadInt();
                // A zero tile dimension is raised to 1, so the object covers at least one tile in
                // each direction.
                if (mapObject.tileSize.x == 0)
                    mapObject.tileSize.x = 1;
                if (mapObject.tileSize.y == 0)
                    mapObject.tileSize.y = 1;
                mapObject.layersCount = input.ReadInt();

                mapObject.idleSize.x = 0;
                mapObject.idleSize.y = 0;

                // idleOffset starts at size as an upper bound and idleSize at 0, so the first
                // non-main layer narrows the offset and widens the far edge.
                mapObject.idleOffset.x = mapObject.size.x;
                mapObject.idleOffset.y = mapObject.size.y;

                for (int i = 0; i < mapObject.layersCount; i++)
                {
                    string layerName = input.ReadString();
                    Layer layer = Layer.fromStream(input);
                    // Prefixes are tested in this order because "idle_upgrade" and "idle_build"
                    // also start with "idle"; testing "idle" first would put those layers in
                    // idleLayers. Names matching none of the prefixes go to the main layers list,
                    // which does not affect the idle box.
                    if (layerName.StartsWith("idle_upgrade") || layerName.StartsWith("upgr"))
                    {
                        mapObject.upgradeLayers.Add(layer);
                        #region CalcIdleOffsets&Sizes

                        if (mapObject.idleOffset.x > layer.minLayerOffset.x)
                            mapObject.idleOffset.x = layer.minLayerOffset.x;
                        if (mapObject.idleOffset.y > layer.minLayerOffset.y)
                            mapObject.idleOffset.y = layer.minLayerOffset.y;

                        if (mapObject.idleSize.x < layer.layerSize.x + layer.minLayerOffset.x)
                            mapObject.idleSize.x = layer.layerSize.x + layer.minLayerOffset.x;
                        if (mapObject.idleSize.y < layer.layerSize.y + layer.minLayerOffset.y)
                            mapObject.idleSize.y = layer.layerSize.y + layer.minLayerOffset.y;

                        #endregion
                    }
                    else if (layerName.StartsWith("idle_build") || layerName.StartsWith("build"))
                    {
                        mapObject.buildLayers.Add(layer);
                        #region CalcIdleOffsets&Sizes

                        if (mapObject.idleOffset.x > layer.minLayerOffset.x)
                            mapObject.idleOffset.x = layer.minLayerOffset.x;
                        if (mapObject.idleOffset.y > layer.minLayerOffset.y)
                            mapObject.idleOffset.y = layer.minLayerOffset.y;

                        if (mapObject.idleSize.x < layer.layerSize.x + layer.minLayerOffset.x)
                            mapObject.idleSize.x = layer.layerSize.x + layer.minLayerOffset.x;
                        if (mapObject.idleSize.y < layer.layerSize.y + layer.minLayerOffset.y)
                            mapObject.idleSize.y = layer.layerSize.y + layer.minLayerOffset.y;

                        #endregion
                    }
                    else if (layerName.StartsWith("idle"))
                    {
                        mapObject.idleLayers.Add(layer);
                        #region CalcIdleOffsets&Sizes

                        if (mapObject.idleOffset.x > layer.minLayerOffset.x)
                            mapObject.idleOffset.x = layer.minLayerOffset.x;
                        if (mapObject.idleOffset.y > layer.minLayerOffset.y)
                            mapObject.idleOffset.y = layer.minLayerOffset.y;

                        if (mapObject.idleSize.x < layer.layerSize.x + layer.minLayerOffset.x)
                            mapObject.idleSize.x = layer.layerSize.x + layer.minLayerOffset.x;
                        if (mapObject.idleSize.y < layer.layerSize.y + layer.minLayerOffset.y)
                            mapObject.idleSize.y = layer.layerSize.y + layer.minLayerOffset.y;

                        #endregion
                    }
                    else
                        mapObject.layers.Add(layer);
                } //for i

                // Turns the far edge into a width. For example, with size 200x100 and two layers,
                // one at offset (10,20) sized 50x30 and one at offset (40,5) sized 100x20,
                // idleOffset becomes (10,5), the far edge (140,50), and idleSize (130,45).
                mapObject.idleSize.x -= mapObject.idleOffset.x;
                mapObject.idleSize.y -= mapObject.idleOffset.y;

                //areas
                mapObject.areasCount = input.ReadInt();
                // Each area is read as a Rectangle from the same stream, right after the layers.
                for (int i = 0; i < mapObject.areasCount; i++)
                {
                    mapObject.areas.Add(Rectangle.fromStream(input));
                } //for i


            }
            catch (IOException e)
            {
                // On IOException the error is logged and the object is still returned, with only
                // the fields read so far, so callers receive a non-null result.
                Log.e("Exception while loading map object " + mapObject.name);
                Log.logException(e);
            }
            return mapObject;
        }

        public virtual long LayerDuration
        {
            get
            {
                if (this.layers != null && this.layers.Count >= 1)
                {
                    return this.layers[0].Duration;
                }
                return 0;
            }
        }

        public void draw(List<RFrame> frames, Vector3 position, long startTime, float fpsM, Color color, bool isInverted, bool isGray, bool isActive, int state)
        {
            // The active flag takes priority over state. State 1 and 6 select the build or upgrade
            // layers only when that list is non-empty; otherwise the idle layers are drawn.
            if (isActive)
            {
                // Layers are drawn from last to first, and frames[i] is paired with layer i, so
                // frames needs at least as many entries as the chosen list.
                for (int i = this.layers.Count - 1; i >= 0; i--)
                {
                    this.layers[i].draw(frames[i], position, startTime, fpsM, color,
                            isInverted, isGray, isActive);
                }
            }
            else if (state == 1 && this.buildLayers.Count > 0)
            {//MapObject.STATE_PROCESS
                for (int i = this.buildLayers.Count - 1; i >= 0; i--)
                {
                    this.buildLayers[i].draw(frames[i], position, startTime, fpsM,
                            color, isInverted, isGray, isActive);
                }
            }
            else if (state == 6 && this.upgradeLayers.Count > 0)
            {//MapObject.STATE_UPGRADE
                for (int i = this.upgradeLayers.Count - 1; i >= 0; i--)
                {
                    this.upgradeLayers[i].draw(frames[i], position, startTime,
                            fpsM, color, isInverted, isGray, isActive);
                }
            }
            else
            {
                for (int i = this.idleLayers.Count - 1; i >= 0; i--)
                {
                    this.idleLayers[i].draw(frames[i], position, startTime, fpsM,
                            color, isInverted, isGray, isActive);
                }
            }
        }

        public void draw(List<RFrame> frames, Vector3 position, long startTime, float fpsM, Color color, bool isInverted, bool isGray, bool isActive)
        {
            // State 0 matches neither 1 nor 6, so inactive objects draw their idle layers.
            draw(frames, position, startTime, fpsM, color, isInverted, isGray, isActive, 0);
        }

        public static float[] posCoords(float w, float h)
        {
            // Four x,y,z corners: (0,-h,0), (0,0,0), (w,-h,0) and (w,0,0).
            float[] tempVertex =
            {
                0, -h, 0f, 0f, 0f, 0f,
                w, -h, 0f, w, 0f, 0f
            };

            return tempVertex;
        }

        public static float[] invertedPosCoords(float w, float h)
        {
            // Same corners with the left and right pairs swapped, which mirrors the quad
            // horizontally.
            float[] tempVertex =
                {
                    w, -h, 0, w, 0, 0,
                    0, -h, 0, 0, 0, 0
                };

            return tempVertex;
        }
    }
}
