using UnityEngine;

// You should be careful of the execution order should you need to use this
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/NGUI ScrollbarLabel")]
public class UIScrollbarLabel : UILabel
{
	feudals2.IChangeScrollBar script;
	
	public void setOnChangeScrollBar(feudals2.IChangeScrollBar script)
	{
		this.script = script;
	}
	
    public void onUpdateScrollbar()
    {
		if(UIProgressBar.current != null)
		{
			text = UIProgressBar.current.value.ToString();
			if(script != null)
			{
				script.onChange(UIProgressBar.current);
			}
		}
	}
}
