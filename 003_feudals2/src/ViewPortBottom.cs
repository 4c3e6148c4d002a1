/*
 * Builds the bottom icon bar with four buttons: army, training, build and science. Each button has
 * a red-round indicator and a count label, found by child name in the constructor. Each click
 * opens the progress aggregator with an activity code. show and hide slide the bar 130 units
 * vertically over 0.3 s, and hide defers base.hide by 300 ms so the slide can play.
 * updateActivitiesCount recounts one activity from GameState queues and hides its indicator when
 * the count is zero.
 */
using System.Collections;
using System.Collections.Generic;
using SynelixFeudals;
using UnityEngine;
namespace feudals2
{
	/// <summary>
	/// Вьюпорт для иконок снизу
	/// </summary>
	public class ViewPortBottom : Control
	{
		/// <summary>
		/// These activity codes are the same values passed to IOpenProgressAgregatorClick and
		/// switched on in updateActivitiesCount. ACTIVITY_CARRIAGE shares the value 4 with army
		/// movement, so both map to the army indicator.
		/// </summary>
		public const int ACTIVITY_BUILDING = 1;
		public const int ACTIVITY_SCIENCE = 3;
		public const int ACTIVITY_ARMY_MOVEMENT = 4;
		public const int ACTIVITY_CARRIAGE = 4;
		public const int ACTIVITY_ARMY_PRODUCT = 6;
		//Особые кнопки блоков снизу, опоторые могут повлиять на состояние кнопок армий
		private GameObject armyButton;
		private GameObject unitsButton;
		private GameObject buildingsButton;
		private GameObject sciencesButton;

		private Vector2 nativePosition;

		private GameObject armyIndicator;
		private UILabel armyCount;

		private GameObject unitsIndicator;
		private UILabel unitsCount;
		private GameObject buildIndicator;
		private UILabel buildCount;
		private GameObject scienceIndicator;
		private UILabel scienceCount;
		
		public ViewPortBottom()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ViewportBottom");
			
			armyButton = getChildByName("Army");
			armyIndicator = ControlCollection.getControlChildByName(armyButton, "MailRedRound");
			armyCount = ControlCollection.getControlChildByName(armyIndicator, "MailCount").GetComponent<UILabel>();

			unitsButton = getChildByName("Traning");
			unitsIndicator = ControlCollection.getControlChildByName(unitsButton, "MailRedRound");
			unitsCount = ControlCollection.getControlChildByName(unitsIndicator, "MailCount").GetComponent<UILabel>();

			buildingsButton = getChildByName("Build");
			buildIndicator = ControlCollection.getControlChildByName(buildingsButton, "MailRedRound");
			buildCount = ControlCollection.getControlChildByName(buildIndicator, "MailCount").GetComponent<UILabel>();

			sciencesButton = getChildByName("Science");
			scienceIndicator = ControlCollection.getControlChildByName(sciencesButton, "MailRedRound");
			scienceCount = ControlCollection.getControlChildByName(scienceIndicator, "MailCount").GetComponent<UILabel>();
			
			// The literal codes 4, 6, 1 and 3 equal the ACTIVITY_ constants for each button.
			ControlCollection.setOnClick(armyButton, new IOpenProgressAgregatorClick(4));
			ControlCollection.setOnClick(unitsButton, new IOpenProgressAgregatorClick(6));
			ControlCollection.setOnClick(buildingsButton, new IOpenProgressAgregatorClick(1));
			ControlCollection.setOnClick(sciencesButton, new IOpenProgressAgregatorClick(3));
			
			// Anchoring runs before nativePosition is captured, so every later tween returns to
			// the anchored spot.
			moveLeftScreen();
			moveBottomScreen();

			nativePosition = cntrl.transform.localPosition;
		}

		public override void show()
		{
			base.show();
			// Starts 130 units below the resting position and rises to it.
			cntrl.transform.localPosition = new Vector2(nativePosition.x, nativePosition.y - 130);
			TweenPosition.Begin(cntrl, 0.3f, nativePosition);
		}

		public override void hide()
		{
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(nativePosition.x, nativePosition.y-130));
			API.mainThread.StartCoroutine(hideControl(this));
		}
		
		/// <summary>
		/// The 300 ms wait matches the 0.3 s tween, so base.hide runs once the bar has slid out.
		/// </summary>
		private static IEnumerator hideControl(ViewPortBottom control)
		{
			yield return new WaitForTime(300);
			control.parentHide();
		}
		/// <summary>
		/// Gives the static coroutine access to base.hide, which it cannot call directly.
		/// </summary>
		private void parentHide()
		{
			base.hide();
		}
		/// <summary>
		/// Codes other than 1, 3, 4 and 6 fall through the switch and change nothing.
		/// </summary>
		public void updateActivitiesCount(int activity)
		{
			switch (activity)
			{
					case 1:
					// Sums the building, room-event and demolition queues. For example, 2 + 1 + 0
					// shows "3", and 0 hides the indicator.
					int buildCounter = GameState.currentCity.buildingQueue.Count + GameState.currentCity.roomEvents.Count + GameState.currentCity.buildingDestroyQueue.Count;
					if (buildCounter == 0)
					{
						NGUITools.SetActive(buildIndicator, false);
					}
					else
					{
						NGUITools.SetActive(buildIndicator, true);
						buildCount.text = buildCounter.ToString();
					}
					break;
					case 4:
					// Army movements and carriage movements share the army indicator.
					int armyLength = GameState.armyMovement.Count + GameState.carriageMovement.Count;
					if (armyLength == 0)
					{
						NGUITools.SetActive(armyIndicator, false);
					}
					else
					{
						NGUITools.SetActive(armyIndicator, true);
						armyCount.text = armyLength.ToString();
					}
					break;
					case 3:
					// Adds science events and research events together.
					int scienceCounter = GameState.currentCity.scienceEvents.Count+GameState.currentCity.researchEvents.Count;
					if (scienceCounter == 0)
					{
						NGUITools.SetActive(scienceIndicator, false);
					}
					else
					{
						NGUITools.SetActive(scienceIndicator, true);
						scienceCount.text = scienceCounter.ToString();
					}
					break;
					case 6:
					// Only the unit production queue of the current city is counted.
					int unitLength = GameState.currentCity.unitProductionQueue.Count;
					if (unitLength == 0)
					{
						NGUITools.SetActive(unitsIndicator, false);
					}
					else
					{
						NGUITools.SetActive(unitsIndicator, true);
						unitsCount.text = unitLength.ToString();
					}
					break;
				}
		}
	}
}
