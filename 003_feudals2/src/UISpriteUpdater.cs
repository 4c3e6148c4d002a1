/*
 * Swaps a sprite's image once, on the first frame the server clock reaches switchTime. setFlag
 * blocks repeats and setParams rearms it; with a null imgName it is only marked done.
 */
using feudals2;

using UnityEngine;

namespace feudals2
{
	internal class UISpriteUpdater : MonoBehaviour
	{
		private GameObject sprite;
		private long switchTime;
		private bool setFlag;
		
		private string imgName;
		
		public void setParams(GameObject sprite, string imgName, long switchTime)
		{
			this.sprite = sprite;
			this.imgName = imgName;
			this.switchTime = switchTime;
			setFlag = false;
		}
		
		void Start()
		{
			setFlag = false;
		}
		
		void Update()
		{
			if(setFlag)
				return;
			if (ServerTimer.CurrentServerTimeInSecond >= switchTime)
			{
				if(imgName != null)
				{
					ControlCollection.setControlImage(sprite, imgName);
				}
				setFlag = true;
			}
		}
	}
}
