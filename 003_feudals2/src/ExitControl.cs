/*
 * Shows the exit confirmation. update binds the first button to quitting the application and the
 * second to closing this window, and show runs update before showing.
 */
using UnityEngine;
namespace feudals2
{
	class ExitControl : Control
	{
		GameObject button1;
		GameObject button2;
		public ExitControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ExitWindow");
			button1 = getChildByName("Button1");
			button2 = getChildByName("Button2");
		}
		override public void show()
		{
			update();
			base.show();
		}
		override public void hide()
		{
			base.hide();
		}
		override public void update()
		{
			ControlCollection.setOnClick(button1, new IApplicationQuitClick());
			ControlCollection.setOnClick(button2, new ICloseClick(this, false));
		}
	}
}
