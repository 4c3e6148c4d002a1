/*
 * Shows the map tile coordinates at the viewport centre and opens coordinate entry when clicked.
 * show drops it 65 units from above over 0.3 s, and hide reverses the slide before base.hide runs
 * 300 ms later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SynelixFeudals;
using UnityEngine;
namespace feudals2
{
	/// <summary>
	/// Viewport для координат вот не чо там сложного
	/// </summary>
	class ViewPortCoordinates: Control
	{
		private Vector2 nativePosition;
		private UILabel label;

		public ViewPortCoordinates()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ViewportCoord");
						
			ControlCollection.setOnClick(cntrl, new IOpenEnterCoordinateClick());
			
			label = getChildByName("Label").GetComponent<UILabel>();

			nativePosition = cntrl.transform.localPosition;
		}

		public override void show()
		{
			base.show();

			// Starts 65 units above the resting position and tweens down to it.
			cntrl.transform.localPosition = new Vector2(nativePosition.x, nativePosition.y + 65);
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(cntrl.transform.localPosition.x, nativePosition.y));
		}
		public override void hide()
		{
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(cntrl.transform.localPosition.x, nativePosition.y + 65));
			API.mainThread.StartCoroutine(hideControl(this));
		}
		
		private static IEnumerator hideControl(ViewPortCoordinates control)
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
			// Updates only while GameState.currentState is 4; in other states the label keeps its
			// last text.
			if (GameState.currentState == 4)
			{
				Vector3 coords = IsometricHelper.pixelToTileF(ScreenHelper.ViewportCenter);
                // Math.Round uses banker's rounding. For example, 12.6 and 7.4 give "13 : 7", and
                // 12.5 gives 12.
                label.text = Math.Round(coords.x) + " : " + Math.Round(coords.y);
			}
		}
	}
}
