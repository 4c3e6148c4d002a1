// Replacement of NGUI (the project's modified copy): UIButton, a clickable object with sprites for its states; a disabled one takes no clicks.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public bool isEnabled = true;
}
