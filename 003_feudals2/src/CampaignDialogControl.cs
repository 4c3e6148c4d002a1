/*
 * Shows a one-off campaign message near the screen bottom: show() fills the label, swaps the icon
 * only when a name is given, stores the window id, and closes on a click on the control.
 */
using UnityEngine;
namespace feudals2
{
	public class CampaignDialogControl:Control
	{
		GameObject icon;
		UILabel label;
		public CampaignDialogControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("CampaignDialog");
			icon = getChildByName("Icon");
			label =  getChildByName("Label").GetComponent<UILabel>();
			
			moveBottomScreen();
		}
		public void show(string text,string iconName,string wndName)
		{
			show();

			label.text = text;
			if(iconName!=null)
			{
				ControlCollection.setControlImage(icon,iconName);
			}
			windowSID = wndName;
			ControlCollection.setOnClick(cntrl, new ICloseClick(this,false));
		}
	}
}
