/*
 * Shows the coordinate entry window and passes its raw X and Y input strings to the move click.
 * show rebinds Enter and Cancel each time and focuses the X field. getX and getY return the text
 * unparsed, so any number conversion or validation is left to the click that calls them.
 */
using UnityEngine;
namespace feudals2
{
	class EnterCoordinateControl : Control
	{
		GameObject buttonEnter;
		GameObject buttonCancel;
		GameObject inputX;
		GameObject inputY;
		public EnterCoordinateControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("EnterCoordinatesWindow");
			buttonEnter = getChildByName("EnterCoordinatesWindow_Enter");
			buttonCancel= getChildByName("EnterCoordinatesWindow_Cancel");
			inputX = getChildByName("EnterCoordinatesWindow_InputX");
			inputY = getChildByName("EnterCoordinatesWindow_InputY");
		}
		override public void show()
		{
			base.show();

			ControlCollection.setOnClick(buttonEnter, new IMoveToCoordinateClick(this));
			ControlCollection.setOnClick(buttonCancel, new ICloseClick(this));
			UIInput input = inputX.GetComponent<UIInput>();
			input.isSelected = true;
			update();
		}
		override public void hide()
		{
			base.hide();
		}
		override public void update()
		{

		}
		public string getX()
		{
			return inputX.GetComponent<UIInput>().value;
		}
		public string getY()
		{
			return inputY.GetComponent<UIInput>().value;
		}
	}
}
