// Replacement of NGUI (the project's modified copy): UIImageButton (NGUI 2), a button made of sprites.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
}
