/*
 * Moves the viewport to a tile position and then requests tile data for the map.
 */
using UnityEngine;

namespace feudals2
{
    internal class ISetViewPortToTilePositionClick : IClick
    {
        private int posX;
        private int posY;

        public ISetViewPortToTilePositionClick(int x, int y)
        {
            this.posX = x;
            this.posY = y;
        }

        /// <summary>
        /// Vector coordinates are cast to int, which truncates toward zero: (3.9, -2.7) becomes (3,
        /// -2). The Vector3 constructor also ignores z.
        /// </summary>
        public ISetViewPortToTilePositionClick(Vector2 coord)
        {
            this.posX = (int)coord.x;
            this.posY = (int)coord.y;
        }

        public ISetViewPortToTilePositionClick(Vector3 coord)
        {
            this.posX = (int)coord.x;
            this.posY = (int)coord.y;
        }

        public void onClick()
        {
            ScreenHelper.setViewportToTilePosition(posX, posY);
            MapProtocol.GetTileData();
        }
    }
}
