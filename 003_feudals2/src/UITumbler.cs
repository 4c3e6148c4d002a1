/*
 * Toggle button that swaps its sprites to show an on or off state, and acts as a radio group when
 * resetTumblers lists other tumblers. OnClick flips the state. setCondition applies the sprites,
 * shows or hides the selection frame, and switches every other group member off. UpdateControl,
 * also here, looks up the control named after its game object at Start and calls its update every
 * frame.
 */
using System.Collections.Generic;
using feudals2;
using UnityEngine;



public class UITumbler : MonoBehaviour
{
	public bool condition = false;
	public GameObject selectionFrame;
	public List<UITumbler> resetTumblers;
	
	string normalSprite;
	string pressedSprite;
    UIButton button;
    UIImageButton imgButton;
	UISprite sprite;
	bool inited;
	
	public bool isActive{
		get
		{
			return condition;
		}
	}

    void Awake()
    {
        init();
    }
	
	void init()
	{
		// Sprite names are read only while neither button reference is cached. They therefore keep
		// the original normal and pressed names even after setCondition swaps them on the button.
		if (button == null && imgButton == null)
		{
			button = GetComponent<UIButton>();
            imgButton = GetComponent<UIImageButton>();

			if(button != null)
			{
				normalSprite = button.normalSprite;
				pressedSprite = button.pressedSprite;
			}
            else if (imgButton != null)
            {
                normalSprite = imgButton.normalSprite;
                pressedSprite = imgButton.pressedSprite;
            }
		}
		
		if(sprite == null)
		{
			sprite = GetComponent<UISprite>();
		}
		
		inited = true;
	}
	
	public void OnClick()
	{
		init();
		
		string name = transform.name;
        string gameObjectName = name;
        if(ControlHelper.isBlockedControl(gameObjectName, name))
            {
				return;
			}
			
		// In a group, clicking a tumbler that is already on does nothing, so one member stays
		// selected. Without a group, each click toggles.
		if(resetTumblers.Count == 0 || !condition)
		{
			setCondition(!condition);
		}
	}
	
	public void setCondition(bool con)
	{
		if(!inited)
			init();
		condition = con;
		if(condition)
		{
			if(sprite != null)
			{
				sprite.spriteName = pressedSprite;
			}
			
			if(button != null)
			{
				// While on, the button rests on the pressed sprite and shows the normal one when
				// pressed, the reverse of its usual look.
				button.normalSprite = pressedSprite;
				button.hoverSprite = pressedSprite;
				button.pressedSprite = normalSprite;
			}
            else if (imgButton != null)
            {
                imgButton.normalSprite = pressedSprite;
                imgButton.hoverSprite = pressedSprite;
                imgButton.pressedSprite = normalSprite;
            }

			for(int i=0; i<resetTumblers.Count; i++)
			{
				// The self-check skips this tumbler when the list includes it. Other members get
				// setCondition(false), which switches them off without touching the rest of the
				// group.
				if(resetTumblers[i] != this)
				{
					resetTumblers[i].setCondition(false);
				}
			}
			
			if(selectionFrame != null)
			{
				NGUITools.SetActive(selectionFrame, true);
			}
				
		}
		else
		{
			if(sprite != null)
			{
				sprite.spriteName = normalSprite;
			}
			
			if(button != null)
			{
				button.normalSprite = normalSprite;
				button.hoverSprite = normalSprite;
				button.pressedSprite = pressedSprite;
			}
            else if (imgButton != null)
            {
                imgButton.normalSprite = normalSprite;
                imgButton.hoverSprite = normalSprite;
                imgButton.pressedSprite = pressedSprite;
            }
			
			if(selectionFrame != null)
			{
				NGUITools.SetActive(selectionFrame, false);
			}
		}
	}
}

public class UpdateControl : MonoBehaviour
{
    feudals2.Control control;

    void Start()
    {
        control = feudals2.ControlCollection.getInstance().getNamedControl(gameObject.name);
    }

    void Update()
    {
        control.update();
    }
}
