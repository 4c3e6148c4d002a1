/*
 * Checks the helpers against the game state the whole program shares. Tiles and pixels must
 * convert both ways under the city and the world map geometry. A way must step round a blocked
 * tile. Times must format as the windows show them. changeGameState must swap the tile sizes. The
 * state each test changes is undone: Dispose restores the starting state, and a finally frees the
 * blocked tile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using feudals2;
using UnityEngine;
using Xunit;

namespace Feudals2.Tests
{
    // IsometricHelper: a tile's pixel maps back to the tile (city and world map geometry); a way goes round a blocked tile.
    // CommonHelper: times and durations as the windows show them; changeGameState switches city (3) and world map (4).
    // In the PostWorker collection: the login tests use the same game state.
    [Collection("PostWorker")]
    public class HelperRulesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this holds that test's starting state.
        /// </summary>
        readonly int state = GameState.currentState;

        public void Dispose()
        {
            CommonHelper.changeGameState(state);
        }

        [Theory]
        [InlineData(3)]
        [InlineData(4)]
        public void TileToPixelAndBackGivesTheTile(int gameState)
        {
            // Picks the tile sizes that the conversions below use.
            CommonHelper.changeGameState(gameState);
            foreach (Point tile in new[] { new Point(0, 0), new Point(46, 43), new Point(101, 53), new Point(7, 120) })
            {
                Vector3 pixel = IsometricHelper.tileToPixelF(tile);
                Point back = IsometricHelper.pixelToTile(pixel);
                Assert.Equal((tile.x, tile.y), (back.x, back.y));
                // the middle of the tile's rhombus is the tile too
                back = IsometricHelper.pixelToTile(new Vector3(pixel.x, pixel.y - IsometricHelper.halfTileSizes.y));
                Assert.Equal((tile.x, tile.y), (back.x, back.y));
            }
            // Fractional tile coordinates must convert both ways too; precision 3 compares them to
            // three decimal places.
            Vector3 f = IsometricHelper.pixelToTileF(IsometricHelper.tileFToPixelF(12.5f, 3.25f));
            Assert.Equal(12.5f, f.x, 3);
            Assert.Equal(3.25f, f.y, 3);
        }

        [Fact]
        public void ShortestWayGoesRoundABlockedTile()
        {
            Tile blocked = VisibleMap.getTile(101, 120);
            blocked.Blocked = true;
            try
            {
                List<Point> way = IsometricHelper.getShortestWay(new Point(100, 120), new Point(102, 120)).ToList();
                // The way includes both ends. From 100:120 to 102:120, with 101:120 blocked, the
                // middle step keeps x 101 but leaves y 120.
                Assert.Equal(3, way.Count);
                Assert.Equal((100, 120), (way[0].x, way[0].y));
                Assert.Equal((102, 120), (way[2].x, way[2].y));
                Assert.Equal(101, way[1].x);
                Assert.NotEqual(120, way[1].y);
            }
            finally
            {
                // VisibleMap's tiles are shared, so the block is lifted even when an assertion
                // fails.
                blocked.Blocked = false;
            }
        }

        [Fact]
        public void TimesAndDurationsAreFormatted()
        {
            DateTime time = new DateTime(2015, 3, 7, 9, 5, 0);
            Assert.Equal("09:05", CommonHelper.ConvertToTimeString(time));
            Assert.Equal("07.03.2015", CommonHelper.ConvertToDateString(time));
            Assert.Equal("07.03.2015 09:05", CommonHelper.ConvertToDateTimeString(time));
            // 1425719100 seconds after the Unix epoch is 09:05 on 7 March 2015, compared in UTC.
            Assert.Equal(new DateTime(2015, 3, 7, 9, 5, 0), CommonHelper.ConvertFromUnixTimestamp(1425719100).ToUniversalTime());

            // getTimeAsString takes milliseconds and getOutputDuration takes seconds: 3723 s is 1
            // h 2 min 3 s.
            Assert.Equal("01:02:03", CommonHelper.getTimeAsString(3723 * 1000L));
            Assert.Equal("01:02:03", CommonHelper.getOutputDuration(3723));
            // 2 days, 5 h and 30 min (192600 s) show a day count and drop the seconds.
            Assert.Equal("2" + TextConstants.DAYS_REDUCTION() + " 05:30", CommonHelper.getOutputDuration(2 * 86400 + 5 * 3600 + 30 * 60));
        }

        [Fact]
        public void ChangeGameStateSwitchesCityAndWorldMap()
        {
            CommonHelper.changeGameState(3);
            Assert.Equal(3, GameState.currentState);
            Assert.Same(CommonConstants.CITY_TILE_SIZE, IsometricHelper.tileSizes);

            // The flag is set first, so the check below proves that the switch clears it.
            GameState.mapInertialScrollFlag = true;
            CommonHelper.changeGameState(4);
            Assert.Equal(4, GameState.currentState);
            Assert.Same(CommonConstants.WORLD_MAP_TILE_SIZE, IsometricHelper.tileSizes);
            Assert.Equal(CommonConstants.WORLD_MAP_TILE_SIZE.x / 2f, IsometricHelper.halfTileSizes.x);
            Assert.False(GameState.mapInertialScrollFlag);   // the city's scroll does not go on over the map

            CommonHelper.changeGameState(3);
            Assert.Equal(3, GameState.currentState);
            Assert.Equal(CommonConstants.CITY_TILE_SIZE.y / 2f, IsometricHelper.halfTileSizes.y);
        }
    }
}
