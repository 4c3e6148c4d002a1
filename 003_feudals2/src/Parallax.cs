/*
 * Builds one parallax background layer: an optional base map object plus clouds that drift across
 * it, all shifted horizontally by the layer's depth coefficient. The constructors store the
 * layer's width, height, speed factor and coefficient. addCloud places clouds at random points
 * within the layer. draw then recomputes each cloud's x from elapsed animation time on every call.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace feudals2 
{
	public class Parallax : ObjectPosition
	{
		private float lastZZ;
		
		private float coef = 1f;
		
		private float baseVelocity = 1f;
		
		private Vector3 size = new Vector3();
		
		#region || Methods
		
		public class CloudPosition : ObjectPosition
		{
			public float velocity = 1f;
			
			public CloudPosition(MapObject baseObject, Vector3 position, float velocity, int z, float coef) : base(baseObject, position, z, false, true, true)
			{
				this.velocity = velocity;
				
				// Clouds are scaled by the layer's coefficient, so they match the size the layer
				// is scrolled at.
				this.Scale(coef, coef);
			}
		}
		
		private List<CloudPosition> cloudsPositions = new List<CloudPosition>();

		public Parallax(float coef, int height, float baseVelocity, Vector3 pos, int z) : base(null, pos, z, false, true, true)
        {
			this.coef = coef;

			size.x = 3700;
			size.y = height;
			
			this.baseVelocity = baseVelocity;
			
			// The fractional part is truncated, so a coefficient of 0.355 gives rank 35.
			sortRank = (int)(coef * 100);
			
		}

		public Parallax(MapObject mapObject, float coef, float height, float baseVelocity, Vector3 pos, int z) : base(mapObject, pos, z, false, true, true)
        {
			this.coef = coef;

			size.x = baseObject.size.x;
			size.y = height;
			
			this.baseVelocity = baseVelocity;
			
			sortRank = (int)(coef * 100);
			recalcRFramesZPosition();
        }
        
		public virtual void addCloud(MapObject cloudObject, float velocity)
		{
			Vector3 pos;
			if (cloudObject.size.y < size.y)
			{
				// The cloud starts between half and one and a half layer widths to the left,
				// scaled by coef. Its y is lowered by at most the spare height, so it stays inside
				// the layer band.
				pos = new Vector3(
					-((size.x / 2) + size.x * Random.value) * coef,
					pixelsPosition.y - (size.y - cloudObject.size.y) * Random.value * coef);
			}
			else
			{
				pos = new Vector3(
					-((size.x / 2) + size.x * Random.value) * coef,
					pixelsPosition.y - size.y * Random.value * coef);
			}
			cloudsPositions.Add(new CloudPosition(cloudObject, pos, velocity, z, coef));
		}
		
		#endregion
		
		#region || IDrawableObject
		
		public void draw()
		{
			if (visible)
			{
				if (baseObject != null)
				{
					// Render objects are rebuilt when they are absent or their Unity objects were
					// destroyed.
					if (rmo == null || rmo.Count == 0 || rmo[0] == null || rmo[0].gameObject == null)
					{
						regenRMO();
					}
					
	                if(baseObject.getObjectType() == MapObjectType.BUILDING)
					{
	                    // This adds centerX*(1-coef) to x, so with centerX 640 and coef 0.5 the
	                    // object moves right by 320 pixels.
	                    baseObject.draw(rmo, new Vector3(pixelsPosition.x - ScreenHelper.centerX * coef + ScreenHelper.centerX, pixelsPosition.y), startTime, 1, new Color(1f, 1f, 1f, 1f), invertedObject, false, actionState == 1);	
	                }
	                else
	                {
	                    baseObject.draw(rmo, new Vector3(pixelsPosition.x - ScreenHelper.centerX * coef + ScreenHelper.centerX, pixelsPosition.y), startTime, 1, new Color(1f, 1f, 1f, 1f), invertedObject, false, true);	
	                }
				}

				long currentTime = ServerTimer.getCurrentServerTimeForAnimation();

				foreach (CloudPosition cloudPosition in cloudsPositions)
				{
					float time = ((float)(currentTime - cloudPosition.startTime)) / 1000;
					// For example, velocity 2, base 10, 5 seconds and coef 0.5 give 50 pixels; the
					// modulo then wraps the drift within one layer width.
					float dist = cloudPosition.velocity * baseVelocity * time * coef;
					dist %= size.x;
					cloudPosition.pixelsPosition.x = cloudPosition.position.x - ScreenHelper.centerX * coef + ScreenHelper.centerX + dist;
					cloudPosition.draw();
				}
			}
		}
		
		#endregion
	}
}
