/*
 * Switches the bonus chest UI through the main-thread runner: execute starts a coroutine that
 * finds the BonusSlider object, hides its ChestClose child, shows ChestOpen, and refreshes the
 * DailyBonus control only when it is visible.
 */
using System.Collections;
using UnityEngine;

namespace feudals2
{
	public class ChangeChestEvent : GameEvent
	{
		public ChangeChestEvent(long finishTime) : base(finishTime)
		{
		}

		public override void execute()
		{
			API.mainThread.StartCoroutine(execute1());
		}

		public IEnumerator execute1()
		{
			// Defers the UI work by one coroutine step.
			yield return true;
			GameObject chestHat = ControlCollection.getInstance().getNamedGO("BonusSlider");
			GameObject closeBut = ControlCollection.getControlChildByName(chestHat, "ChestClose");
			GameObject openBut = ControlCollection.getControlChildByName(chestHat, "ChestOpen");
			NGUITools.SetActive(closeBut, false);
			NGUITools.SetActive(openBut, true);
			DailyBonusControl bonus = (DailyBonusControl) ControlCollection.getInstance().getNamedControl("DailyBonus");
			if (bonus.isVisible())
			{
				bonus.update();
			}
			yield break;
		}
	}
}
