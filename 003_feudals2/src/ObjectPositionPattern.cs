/*
 * Map object position that marks when a fade starts and gives two curves taking elapsed time to a
 * transparency between a start and a finish value.
 */
using UnityEngine;

namespace feudals2
{
	public class ObjectPositionPattern : ObjectPosition
	{
		private const float FADE_TIMEOUT = 5000;
		private const float TRANSPARENCY_START = 1;
		private const float TRANSPARENCY_FINISH = 0.3f;
		
		private bool fading;
		private long startFadeMillis;
		
		public ObjectPositionPattern (MapObject @object, Vector3 pos, int z, bool bindedToGrid, bool startingObject, bool roundVector) 
			: base (@object, pos, z, bindedToGrid, startingObject, roundVector)
		{
		}
		
		/// <summary>
		/// Stores the server time the fade began, so elapsed time can be measured from it.
		/// </summary>
		public virtual void startFade() {
			fading = true;
			startFadeMillis = ServerTimer.getCurrentServerTime();
		}
		
		private void removepatternFromBgImg() {
			
			System.Collections.Generic.List<ObjectPosition> patterns = VisibleMap.PatternImages;
			
			for (int i = 0; i < patterns.Count; i++) {
			}
		}
		
		private float perceptualTransparency(float elapsedTime, float fadeTimeout, float startTransparency, float finishTransparency) {
			// Exponential curve ending exactly at the finish value: with 1 to 0.3 over 5000, time
			// 2500 gives about 0.548.
			var b = (float)(System.Math.Log(finishTransparency / startTransparency) / fadeTimeout);
			return (float)(startTransparency * System.Math.Exp(b * elapsedTime));
		}
		
		private float linearTransparency(float elapsedTime, float fadeTimeout, float startTransparency, float finishTransparency) {
			// Straight line between the two values: with the same inputs, time 2500 gives 0.65.
			var a = (finishTransparency - startTransparency) / fadeTimeout;
			return a * elapsedTime + startTransparency;
		}

	}
}
