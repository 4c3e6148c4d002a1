using UnityEngine;

namespace feudals2
{
	/// <summary>
	/// Удлиняет (isLong) или укорачивает виджет на delta (плашка рекомендованного квеста)
	/// </summary>
	public class ChangeSizeAnimated : MonoBehaviour
	{
		public void changeSize(bool isLong, float delta)
		{
			UIWidget widget = GetComponent<UIWidget>();
			widget.width += (int)(isLong ? delta : -delta);
		}
	}
}
