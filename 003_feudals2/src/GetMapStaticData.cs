/*
 * Loads the static map objects around the current viewport step by step in a coroutine and signals
 * each step through one-shot flags. The constructor registers the instance in
 * WorldMapHelper.areaIsUpdatedResult, which polls PixelReady, ComplexReady and Finished until
 * Finished and then clears that reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace feudals2
{
    public class GetMapStaticData
    {
        private bool _finished;
        private bool _pixelReady;
        private bool _complexReady;
        public List<WorldMapObject> complexObjectsInArea;
        public List<WorldMapObject> pixelObjectsInArea;

        public GetMapStaticData()
        {
            WorldMapHelper.areaIsUpdatedResult = this;
        }

        /// <summary>
        /// Reading consumes the flag: true is returned once, and later reads give false until the
        /// coroutine sets it again.
        /// </summary>
        public bool Finished
        {
            get
            {
                if (!_finished) return false;
                
                _finished = false;
                return true;
            }
        }

        public bool PixelReady
        {
            get
            {
                if (!_pixelReady) return false;
                _pixelReady = false;
                return true;
            }
        }

        public bool ComplexReady
        {
            get
            {
                if (!_complexReady) return false;
                _complexReady = false;
                return true;
            }
        }
        
        /// <summary>
        /// Each yield returns control to the coroutine runner, so the pixel query, the tile query
        /// and the final flag happen on separate resumptions rather than in one call.
        /// </summary>
        public IEnumerator somefunc()
        {
            yield return true;

            Rectangle pixelRect = ScreenHelper.MapViewport;
            // Widens the pixel viewport by PIXELS_AREA_X and PIXELS_AREA_Y on every side; the
            // vertical bounds use the absolute values of top and bottom.
            pixelObjectsInArea = DatabaseMapHelper.getMapPixelObjects(pixelRect.left - WorldMapHelper.PIXELS_AREA_X, pixelRect.right + WorldMapHelper.PIXELS_AREA_X, Math.Abs(pixelRect.top) - WorldMapHelper.PIXELS_AREA_Y, Math.Abs(pixelRect.bottom) + WorldMapHelper.PIXELS_AREA_Y);
            _pixelReady = true;

            yield return true;

            Rectangle tileRect = ScreenHelper.TailViewport;
            // Tile bounds are the tile viewport widened by NUM_TILES_X and NUM_TILES_Y and clamped
            // to 0..mapTileSize-1. Example: left 3 gives 3-7=-4, clamped to 0; right 95 on a map
            // 100 tiles wide gives 102, clamped to 99.
            var startX = (int)tileRect.left - WorldMapHelper.NUM_TILES_X < 0 ? 0 : (int)tileRect.left - WorldMapHelper.NUM_TILES_X;
            var endX = (int)tileRect.right + WorldMapHelper.NUM_TILES_X >= WorldMap.mapTileSize.x ? WorldMap.mapTileSize.x - 1 : (int)tileRect.right + WorldMapHelper.NUM_TILES_X;
            var startY = (int)tileRect.top - WorldMapHelper.NUM_TILES_Y < 0 ? 0 : (int)tileRect.top - WorldMapHelper.NUM_TILES_Y;
            var endY = (int)tileRect.bottom + WorldMapHelper.NUM_TILES_Y >= WorldMap.mapTileSize.y ? WorldMap.mapTileSize.y - 1 : (int)tileRect.bottom + WorldMapHelper.NUM_TILES_Y;
            complexObjectsInArea = DatabaseMapHelper.getMapComplexObjects(startX, startY, endX, endY);
            
            _complexReady = true;

            yield return true;

            _finished = true;
        }
    }
}
