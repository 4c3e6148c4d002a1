/*
 * Slides this GameObject horizontally over `full` seconds, advancing `passed` by the frame time in
 * Update. show and hide restart the timer and choose the direction. Only the Right appearance
 * moves anything.
 */
using UnityEngine;

public class RunningWindow : MonoBehaviour 
{
    public enum Type
	{
        Right,
        Left,
        Down,
        Up
	}

    public Type appearence;
    public Vector2 size;
    public float full;
    public float passed;
    public bool run = false;

    public UIPanel panel;

    float width;
    bool isUpdate = false;

    private bool showFlag = true;

    void Start()
    {
        passed = 0.11f;
        run = true;
        isUpdate = false;
    }

	void Update () 
    {
        if (run)
        {
            if (full > passed)
            {
                passed += Time.deltaTime;

                if (appearence == Type.Right)
                {
                    if (passed > full * 0.99f)
                    {
                        width = showFlag ? size.x * -0.01f : -size.x;
                    }
                    else
                    {
                        // Example with size.x 400, full 0.5 and passed 0.25: show gives 400 × (0.5
                        // − 1) = −200, sliding from −400 toward 0. hide gives −200, sliding from 0
                        // toward −400.
                        width = showFlag ? size.x * ((passed / full) - 1f) : size.x * -(passed / full);
                    }
                    gameObject.transform.localPosition = new Vector2(width, gameObject.transform.localPosition.y);
                }
            }
        }
	}

    public void show()
    {
        showFlag = true;
        passed = 0f;
        run = true;        
    }

    public void hide()
    {
        showFlag = false;
        passed = 0f;
        run = true;
    }
}
