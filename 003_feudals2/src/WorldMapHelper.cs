/*
 * Keeps the static map objects near the camera in two layers: area lists filled from the database
 * around the viewport, and drawn lists filtered from them to what is in view. The polling entry
 * point starts a GetMapStaticData coroutine when the view has settled far enough from the last
 * loaded centre, then copies its results as its flags come up. It also redistributes the visible
 * objects whenever the screen centre moves more than half a tile. Landscape objects and their
 * WorldMapTile are linked both ways through assignedTile and assignedLandscapeObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    public class WorldMapHelper
    {
        /// <summary>
        /// Static readonly fields initialise in declaration order; NUM_TILES_X and NUM_TILES_Y are
        /// constants, so these products are ready before maxOffsetX and maxOffsetY copy them below.
        /// </summary>
        public static readonly int PIXELS_AREA_X = NUM_TILES_X * CommonConstants.WORLD_MAP_TILE_SIZE.x;
        public static readonly int PIXELS_AREA_Y = NUM_TILES_Y * CommonConstants.WORLD_MAP_TILE_SIZE.y;
        private static readonly float maxOffsetX = PIXELS_AREA_X;
        private static readonly float maxOffsetY = PIXELS_AREA_Y;
        public const int NUM_TILES_X = 7;
        public const int NUM_TILES_Y = 5;
        private static bool areaIsUpdated = false;
        /// <summary>
        /// The GetMapStaticData constructor sets this, and it is cleared here once Finished is
        /// read; non-null means a load is in progress and blocks starting another.
        /// </summary>
        public static GetMapStaticData areaIsUpdatedResult = null;

        private static float centerX, centerY, oldScreenHelperCenterX, oldScreenHelperCenterY; //координаты центра последнего обновленного мира.
        public static List<WorldMapObject> pixelObjects = new List<WorldMapObject>(); //объекты препятствий, которые в данный момент идут в отрисовку
        public static List<WorldMapObject> complexObjects = new List<WorldMapObject>();//объекты ландшавтов, которые в данный момент идут в отрисовку
        public static List<WorldMapObject> pixelObjectsInArea = new List<WorldMapObject>(); //объекты препятствий, которые находятся в области 5 на 7 вокруг последней прочитанной области
        public static List<WorldMapObject> complexObjectsInArea = new List<WorldMapObject>(); //объекты ландшавтов, которые находятся в области 5 на 7 вокруг последней прочитанной области

        public static float centerXImagesForGround = 0; //координаты центра для отрисовываемых подложек мира
        public static float centerYImagesForGround = 0;
        private static bool needInitCenterCoords = true;

        public static float groundOffsetX = 0;
        public static float groundOffsetY = 0;

        /// <summary>
        /// Unlinks each drawn landscape object from its tile before emptying the lists, then resets
        /// both flags so the next update re-centres the ground images and loads a fresh area.
        /// </summary>
        public static void clearArea()
        {
            pixelObjects.Clear();
            foreach (WorldMapObject wmo in complexObjects)
            {
                if (wmo.assignedTile != null)
                {
                    wmo.assignedTile.assignedLandscapeObject = null;
                }
            }
            complexObjects.Clear();

            pixelObjectsInArea.Clear();
            complexObjectsInArea.Clear();

            areaIsUpdated = false;
            needInitCenterCoords = true;
        }

        /// <summary>
        /// The comparisons are strict, so rectangles that only share an edge do not overlap, and
        /// the vertical test expects top greater than bottom. Example: r1 right 10 against r2 left
        /// 10 fails the right &gt; left test.
        /// </summary>
        static bool overlapRects(Rectangle r1, Rectangle r2)
        {
            return (r1.left < r2.right) && (r1.right > r2.left) && (r1.bottom < r2.top) && (r1.top > r2.bottom);
        }

        ///<summary>
        /// Метод перекладывает объекты из буферной области в отрисованные объекты, если они находятся в ScreenHelper.Viewport
        /// а также скрывает те, что не в Viewport'e.
        ///</summary>
        private static void moveObjectsFromVisibleAreaToDrawed()
        {
            pixelObjects.Clear();
            
            foreach (WorldMapObject wmo in pixelObjectsInArea)
            {
                if (wmo.ImageInViewport())
                {
                    pixelObjects.Add(wmo);
                }
            }

            // Old links are cleared first so tiles that are no longer in view stop pointing at
            // objects dropped from the drawn list.
            foreach (WorldMapObject wmo in complexObjects)
            {
                if (wmo.assignedTile != null)
                {
                    wmo.assignedTile.assignedLandscapeObject = null;
                }
            }
            complexObjects.Clear();

            foreach (WorldMapObject wmo in complexObjectsInArea)
            {
                if (wmo.ObjectInViewport() == false)
                {
                    continue;
                }

                complexObjects.Add(wmo);
                WorldMapTile t = WorldMap.getTile(wmo.x, wmo.y);
                // A tile still linked here already received an earlier object in this pass, for
                // example when two area objects share a tile; that one is hidden and replaced.
                if (t.assignedLandscapeObject != null)
                {
                    t.assignedLandscapeObject.hide();
                    t.assignedLandscapeObject = null;
                }
                t.assignedLandscapeObject = wmo;
                wmo.assignedTile = t;
            }
        }

        ///<summary>
        /// Метод переворачивает индекс списков поикелей и ландшавтов. Т.е. списки в области рисования очищаются,
        /// и заполняются объектами, Ктр ранее были в list complexObjectsInArea и pixelObjectsInArea;
        /// а списки области очищаются и заполняются данными, ктр мы считали из базы.</summary>
        public static void getStaticObjectsFromDatabaseAndReplaceCurrentDrawingStaticObjectsInWorldMap()
        {
            // The ground image centre is taken once after each clearArea and is not moved by later
            // scrolling.
            if (needInitCenterCoords == true)
            {
                centerXImagesForGround = ScreenHelper.centerX;
                centerYImagesForGround = ScreenHelper.centerY;
                needInitCenterCoords = false;
            }

            // Redistribution only runs after a move of more than half a tile on either axis from
            // the centre used last time.
            if ((Math.Abs(ScreenHelper.centerX - oldScreenHelperCenterX) > IsometricHelper.halfTileSizes.x)
                || (Math.Abs(ScreenHelper.centerY - oldScreenHelperCenterY) > IsometricHelper.halfTileSizes.y))
            {
                oldScreenHelperCenterX = ScreenHelper.centerX;
                oldScreenHelperCenterY = ScreenHelper.centerY;
                moveObjectsFromVisibleAreaToDrawed();
            }

            // A load may start only while the map is still: no inertial scroll, no forward
            // movement and no user action.
            if ((!GameState.mapInertialScrollFlag) && (ScreenHelper.movingForward == 0) && (WorldMap.instance().currentAction == UserAction.NONE))
            {
                // && binds tighter than ||, so the first load after a clear always passes; later
                // loads need the centre moved past maxOffsetX or maxOffsetY from the last loaded
                // centre and a scroll inertia below 1 on both axes.
                if ((!areaIsUpdated) || ((Math.Abs(ScreenHelper.centerX - centerX) > maxOffsetX) || (Math.Abs(ScreenHelper.centerY - centerY) > maxOffsetY))
                    && ((Math.Abs(GameState.mapScrollInertion.x) < 1)
                    && (Math.Abs(GameState.mapScrollInertion.y) < 1)) )
                {
                    areaIsUpdated = true;
                    if (areaIsUpdatedResult == null)
                    {
                        API.mainThread.StartCoroutine(new GetMapStaticData().somefunc());
                    }
                    else
                    {
                        Log.e("DatabaseMapHelper", "Cant start new GetMapStaticData - previous one is still working!!!");
                    }
                }
            }

            // While a load runs, the loaded centre follows the screen on each call. The else-if
            // chain handles at most one flag per call, which matches the coroutine raising them on
            // separate resumptions in pixel, complex, finished order.
            if (areaIsUpdatedResult != null)
            {
                centerX = ScreenHelper.centerX;
                centerY = ScreenHelper.centerY;
                
                if (areaIsUpdatedResult.PixelReady)
                {
                    pixelObjectsInArea.Clear();

                    pixelObjectsInArea.AddRange(areaIsUpdatedResult.pixelObjectsInArea);
                }
                else if (areaIsUpdatedResult.ComplexReady)
                {
                    complexObjectsInArea.Clear();
                    complexObjectsInArea.AddRange(areaIsUpdatedResult.complexObjectsInArea);
                }
                else if (areaIsUpdatedResult.Finished)
                {
                    // The drawn lists are rebuilt only after both area lists are replaced, and
                    // clearing the reference lets the next load start.
                    moveObjectsFromVisibleAreaToDrawed();
                    areaIsUpdatedResult = null;
                }
            }
        }
    }
}
