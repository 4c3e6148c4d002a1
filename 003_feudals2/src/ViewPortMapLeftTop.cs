/*
 * Holds the grid and map-indicator toggles in the top-left corner of the map. The constructor
 * anchors the panel before storing its resting position. update rebinds both toggles to
 * settings-change clicks, sets them from the current user's settings and applies the indicator
 * setting to the map. show calls update before sliding the panel down 85 units, and hide slides it
 * back up and defers base.hide by 300 ms.
 */
using System.Collections;
using System.Collections.Generic;
using SynelixFeudals;
using UnityEngine;
namespace feudals2
{
	/// <summary>
	/// Вьюпорт для кнопок в карте в левой панели, сверху
	/// </summary>
	class ViewPortMapLeftTop : Control
	{
		private UITumbler gridTumbler;
		private UITumbler infoTumbler;
		private Vector2 nativePosition;

		public ViewPortMapLeftTop()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ViewportMapLeftTop");
			gridTumbler = getChildByName("Grid").GetComponent<UITumbler>();
			infoTumbler = getChildByName("Info").GetComponent<UITumbler>();
			moveLeftScreen();
			moveTopScreen();
			nativePosition = cntrl.transform.localPosition;
		}

		public override void show()
		{
			base.show();
			update();
			cntrl.transform.localPosition = new Vector2(nativePosition.x, nativePosition.y + 85);
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(cntrl.transform.localPosition.x, nativePosition.y));
		}

		public override void hide()
		{
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(cntrl.transform.localPosition.x, nativePosition.y + 85));
			API.mainThread.StartCoroutine(hideControl(this));
		}
		
		private static IEnumerator hideControl(ViewPortMapLeftTop control)
		{
			yield return new WaitForTime(300);
			control.parentHide();
		}
		private void parentHide()
		{
			base.hide();
		}

		public override void update()
		{
			base.update();
			// Click handlers are rebuilt on every update, each carrying its settings key and
			// toggle.
			ControlCollection.setOnClick(infoTumbler.gameObject, new IChangeSettingsClick("map_indicators", infoTumbler));
			ControlCollection.setOnClick(gridTumbler.gameObject, new IChangeSettingsClick("grid", gridTumbler));
			infoTumbler.setCondition(GameState.currentUser.settings.MapIndicators);
			gridTumbler.setCondition(GameState.currentUser.settings.Grid);
			// Re-applies the stored indicator setting to the map each time the panel refreshes.
			ReusableMapIndicator.IndicatorsOnOff(GameState.currentUser.settings.MapIndicators);
		}
	}
}
