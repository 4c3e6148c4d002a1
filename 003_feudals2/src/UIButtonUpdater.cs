/*
 * Waits for the server clock to reach switchTime, then applies, within one frame, a new label
 * text, button images and click handler, each only when its value is non-null. setFlag limits this
 * to a single application, and setParams rearms it with new values.
 */
using feudals2;

using UnityEngine;

internal class UIButtonUpdater : MonoBehaviour
{
	private UILabel buttonLabel;
	private string buttonText;
	private GameObject button;
	private IClick newClick;
	private long switchTime;
	private bool setFlag;

	private string imgName;
	private string imgPressed;
	
	void Start()
	{
		setFlag = false;
	}
	
	public void setParams(GameObject button, string imgName, string imgPressed, IClick newClick, UILabel buttonLabel, string buttonText, long switchTime)
	{
		this.button = button;
		this.newClick = newClick;
		this.buttonLabel = buttonLabel;
		this.buttonText = buttonText;
		this.switchTime = switchTime;
		this.imgName = imgName;
		this.imgPressed = imgPressed;
		setFlag = false;
	}
	
	void Update()
	{
		if(setFlag)
			return;
		if (ServerTimer.CurrentServerTimeInSecond >= switchTime)
		{
			if (buttonLabel != null)
			{
				buttonLabel.text = buttonText;
			}
			
			if(imgName != null)
			{
				ControlCollection.setButtonImages(button, imgName, imgName, imgPressed, imgName);
			}
				
			if(button != null)
			{
				ControlCollection.setOnClick(button, newClick);
			}
			setFlag = true;
		}
	}
}
