using System;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    // Isometric maths of the city and world maps. Tile (x, y) is a rhombus whose top corner is at pixel
    // ((x - y) * halfTileSizes.x, -(x + y) * halfTileSizes.y): x runs to the lower right, y to the lower left,
    // pixel y grows upwards. globalOffset shifts the tiles of the map file.
    public class IsometricHelper
    {
        public static Point tileSizes = CommonConstants.CITY_TILE_SIZE;
        public static Vector3 halfTileSizes = new Vector3(tileSizes.x / 2f, tileSizes.y / 2f);
        public static Point globalOffset = new Point();

        public static Vector3 tileFToPixelF(float x, float y)
        {
            float tx = x + globalOffset.x;
            float ty = y + globalOffset.y;
            return new Vector3((tx - ty) * halfTileSizes.x, -(tx + ty) * halfTileSizes.y);
        }

        public static Vector3 tileFToPixelF(Vector3 tile)
        {
            return tileFToPixelF(tile.x, tile.y);
        }

        public static void tileFToPixelF(float x, float y, ref Vector3 pixel)
        {
            Vector3 p = tileFToPixelF(x, y);
            pixel.x = p.x;
            pixel.y = p.y;
        }

        public static Vector3 tileToPixelF(Point tile)
        {
            return tileFToPixelF(tile.x, tile.y);
        }

        public static Vector3 tileToPixelF(Vector3 tile)
        {
            return tileFToPixelF((int)tile.x, (int)tile.y);
        }

        public static Vector3 pixelToTileF(Vector3 pixel)
        {
            Vector3 tile = new Vector3();
            pixelToTileF(pixel.x, pixel.y, ref tile);
            return tile;
        }

        public static void pixelToTileF(float px, float py, ref Vector3 tile)
        {
            float a = px / halfTileSizes.x;   // x - y
            float b = -py / halfTileSizes.y;  // x + y
            tile.x = (a + b) / 2f - globalOffset.x;
            tile.y = (b - a) / 2f - globalOffset.y;
        }

        // the tile whose rhombus holds the pixel
        public static Point pixelToTile(Vector3 pixel)
        {
            Vector3 tile = pixelToTileF(pixel);
            return new Point((int)Math.Floor(tile.x), (int)Math.Floor(tile.y));
        }

        // drawing order of two objects: 1 if the first is behind the second (is drawn before it), -1 otherwise
        public static int cmpObjects(ObjectPosition first, ObjectPosition second)
        {
            Point tile1 = new Point((int)Math.Round(first.position.x), (int)Math.Round(first.position.y));
            Point tile2 = new Point((int)Math.Round(second.position.x), (int)Math.Round(second.position.y));
            return MapObject.isFirstBehindSecond(tile1, first.baseObject.tileSize.x, first.baseObject.tileSize.y,
                tile2, second.baseObject.tileSize.x, second.baseObject.tileSize.y) ? 1 : -1;
        }

        // A* over the tiles of the city map (VisibleMap), from "from" to "to" both included; steps go to the
        // 8 neighbours at PathPoint.price (10 straight, 14 diagonal, 7 times that onto a blocked tile).
        public static LinkedList<Point> getShortestWay(Point from, Point to)
        {
            LinkedList<Point> way = new LinkedList<Point>();
            Tile startTile = VisibleMap.getTile(from.x, from.y);
            Tile finishTile = VisibleMap.getTile(to.x, to.y);
            if (startTile == null || finishTile == null)
                return way;

            PathPoint start = new PathPoint(startTile);
            PathPoint finish = new PathPoint(finishTile);
            start.setAsStart();
            finish.setAsFinish();
            start.H = estimate(start, finish);
            start.F = start.H;

            Dictionary<int, PathPoint> known = new Dictionary<int, PathPoint>();
            HashSet<int> closed = new HashSet<int>();
            PriorityQueue<PathPoint, int> open = new PriorityQueue<PathPoint, int>();
            known.Add(key(start.positionX, start.positionY), start);
            open.Enqueue(start, start.F);

            PathPoint reached = null;
            while (open.Count > 0)
            {
                PathPoint current = open.Dequeue();
                int currentKey = key(current.positionX, current.positionY);
                if (closed.Contains(currentKey))
                    continue;
                closed.Add(currentKey);
                if (current.Equals(finish))
                {
                    reached = current;
                    break;
                }
                for (int dx = -1; dx <= 1; dx++)
                    for (int dy = -1; dy <= 1; dy++)
                    {
                        if (dx == 0 && dy == 0)
                            continue;
                        int nx = current.positionX + dx, ny = current.positionY + dy;
                        int nKey = key(nx, ny);
                        if (closed.Contains(nKey))
                            continue;
                        Tile tile = VisibleMap.getTile(nx, ny);
                        if (tile == null)
                            continue;
                        PathPoint next;
                        if (!known.TryGetValue(nKey, out next))
                        {
                            next = new PathPoint(tile);
                            next.G = int.MaxValue;
                            next.H = estimate(next, finish);
                            known.Add(nKey, next);
                        }
                        int g = current.G + current.price(next);
                        if (g < next.G)
                        {
                            next.G = g;
                            next.F = g + next.H;
                            next.parent = current;
                            open.Enqueue(next, next.F);
                        }
                    }
            }

            for (PathPoint p = reached; p != null; p = p.parent)
                way.AddFirst(new Point(p.positionX, p.positionY));
            return way;
        }

        private static int key(int x, int y)
        {
            return x * 10000 + y;
        }

        // the cost of the way without obstacles: diagonal steps (14) then straight ones (10)
        private static int estimate(PathPoint p, PathPoint finish)
        {
            int dx = Math.Abs(p.positionX - finish.positionX);
            int dy = Math.Abs(p.positionY - finish.positionY);
            return 10 * Math.Max(dx, dy) + 4 * Math.Min(dx, dy);
        }
    }
}
