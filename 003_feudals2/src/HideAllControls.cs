/*
 * Sets finishTime to server time plus timeToHide at construction; execute and interrupt do
 * nothing.
 */
using UnityEngine;

namespace feudals2
{
	public class HideAllControls : GameEvent
	{
		public long timeToHide;

		public HideAllControls(long timeToHide)
		{
			this.timeToHide = timeToHide;
			finishTime = ServerTimer.getCurrentServerTime() + timeToHide;
		}

		public override void execute()
		{
		}

		public virtual void interrupt()
		{
		}
	}
}
