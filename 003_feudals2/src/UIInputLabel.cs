using UnityEngine;

// You should be careful of the execution order should you need to use inputs coming from the input lable
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/NGUI InputLabel")]
public class UIInputLabel : UILabel
{
	feudals2.IChangeInput script;
	
	public void setOnChangeInput(feudals2.IChangeInput script)
	{
		this.script = script;
	}
	
    public void onUpdateInput()
    {
		if(UIInput.current != null)
		{
			if(script != null)
			{
				script.onChange(UIInput.current);
			}
		}
	}
}
