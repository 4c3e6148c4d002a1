/*
 * On release, fetches the control registered as "Altar" and has it send its productivity change.
 */
using UnityEngine;

public class ReleaseAltarThumb : MonoBehaviour
{
	void OnPress (bool isDown)			// Будет вызвана при нажатии или отпускании
	{
		
	
		if (!isDown)
		{
			feudals2.AltarControl control =
				(feudals2.AltarControl)feudals2.ControlCollection.getInstance().getNamedControl("Altar");
			control.sendProductivityChange();
		}
	}
}
