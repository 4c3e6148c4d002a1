/*
 * Picks a random starting state for an animated object that crosses the screen: the side it enters
 * from, its height, its speed and its animation rate. Objects whose name starts with "phantom" get
 * only the base object, the action and a zero position. Both timers start at the current server
 * time.
 */
using UnityEngine;
using System;

namespace feudals2
{
    public class FlyingObjectPosition : AnimatedObjectPosition
    {
        private static readonly System.Random random = new System.Random();

        public FlyingObjectPosition(MapObject @object, string currentAction)
        {
            baseObject = @object;
            this.currentAction = currentAction;
            pixelsPosition = new Vector3();
            if (!baseObject.name.StartsWith("phantom"))
            {
                // NextDouble is in [0,1), so rounding gives 0 or 1. With 1 the object starts one
                // width past the left edge, and with 0 one width past the right edge.
                direction = (int)Math.Round(random.NextDouble());
                if (direction == 1)
                {
                    pixelsPosition.x = ScreenHelper.possibleViewport.left - ((AnimatedObject)baseObject).size.x;
                }
                else
                {
                    pixelsPosition.x = ScreenHelper.possibleViewport.right + ((AnimatedObject)baseObject).size.x;
                }
                // The height is uniform between the viewport top and bottom.
                pixelsPosition.y = ScreenHelper.possibleViewport.top + ((float)random.NextDouble()) * (ScreenHelper.possibleViewport.bottom - ScreenHelper.possibleViewport.top);
                sTime = ServerTimer.getCurrentServerTime();
                startActionTime = ServerTimer.getCurrentServerTime();
                if (baseObject.name.StartsWith("sky_cloud"))
                {
                    // The horizontal speed is 10 to 60, and the vertical speed is always 0 because
                    // the random value is multiplied by 0.
                    velocity = new Vector3(((float)random.NextDouble()) * 50 + 10, ((float)random.NextDouble()) * 0);
                    // The height is redrawn between 550 and the bottom. With a bottom of 750 it
                    // falls in 550–750.
                    pixelsPosition.y = 550 + ((float)random.NextDouble()) * (ScreenHelper.possibleViewport.bottom - 550);
                    direction = 1;//left
                }
                else
                {
                    // The horizontal speed is 50 to 150 and the vertical speed is 5 to 20.
                    velocity = new Vector3(((float)random.NextDouble()) * 100 + 50, ((float)random.NextDouble()) * 15 + 5);
                }
                // The animation rate multiplier falls in 0.8 to 2.0.
                fpsM = (((float)random.NextDouble()) * 1.2f + 0.8f);
            }
        }
        public Vector3 velocity;
        public long sTime;
        public string currentAction;
        public long startActionTime;
        public float fpsM;
        public int direction;
    }
}
