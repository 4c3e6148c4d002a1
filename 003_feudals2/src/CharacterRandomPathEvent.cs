/*
 * Keeps a unit wandering: each run either snaps a unit that is off the tile grid onto its nearest
 * tile, or picks a random unblocked tile up to 39 tiles away on each axis. It then stores the
 * shortest isometric path there in the unit's path.
 */
using System;

namespace feudals2
{
	public class CharacterRandomPathEvent : GameEvent
	{
		private static readonly System.Random random = new System.Random();

		public AnimatedObjectPosition unit;
		public int unitId;
		public int adventureId;

		public CharacterRandomPathEvent(AnimatedObjectPosition unit, long firstCallTimeOut)
		{
			this.unit = unit;
			unitId = -1;
			repeatCount = 0;
			repeatTimeout = 30;
			// Overwrites the current time that the parameterless base constructor set, so the
			// first run happens firstCallTimeOut after creation. Repeats use a 30 timeout.
			finishTime = ServerTimer.getCurrentServerTime() + firstCallTimeOut;
		}

		public override void execute()
		{
			long r;
			int x, y;
			r = 0;
			// When animationCycle is 1, r stays 0, so the loop below can only target the rounded
			// current tile. If the unit already sits within 0.02 of that tile, there is nothing to
			// do.
			if (unit.animationCycle == 1)
			{
				if (Math.Abs(unit.position.x - Math.Round((double)unit.position.x)) + Math.Abs(unit.position.y - Math.Round((double)unit.position.y)) < 0.02)
					return;
			}
			else
			{
				r = 40;
			}
			do
			{
				// The offset is truncated toward zero. For example, with r = 40 and NextDouble
				// 0.9, (0.4 × 80) gives +32. The loop retries until the tile is inside the map,
				// not blocked and not the unit's current spot.
				x = (int)Math.Round((double)unit.position.x) + (int)((random.NextDouble() - 0.5) * r * 2);
				y = (int)Math.Round((double)unit.position.y) + (int)((random.NextDouble() - 0.5) * r * 2);
			} while (x < 0 || y < 0 || Math.Abs(unit.position.x - x) + Math.Abs(unit.position.y - y) < 0.02 || x >= VisibleMap.mapTileSize.x || y >= VisibleMap.mapTileSize.y || VisibleMap.tiles[x, y].Blocked);
			Point fromPoint = new Point(Math.Round((double)unit.position.x), Math.Round((double)unit.position.y));
			Point toPoint = new Point(x, y);
			unit.path = IsometricHelper.getShortestWay(fromPoint, toPoint);
		}
	}
}
