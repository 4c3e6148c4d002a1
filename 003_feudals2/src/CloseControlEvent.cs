/*
 * Deactivates the stored GameObject when due, closeTime milliseconds after construction by server
 * time; interrupt does nothing.
 */
using UnityEngine;

namespace feudals2
{
	public class CloseControlEvent : GameEvent
	{
		public GameObject control;

		public CloseControlEvent(GameObject control, long closeTime)
		{
			this.control = control;
			finishTime = ServerTimer.getCurrentServerTime() + closeTime;
		}

		public override void execute()
		{
			control.SetActive(false);
		}

		public virtual void interrupt()
		{
		}
	}
}
