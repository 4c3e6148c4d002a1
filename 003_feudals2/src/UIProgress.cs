/*
 * Fills a horizontally filled sprite by passed divided by full, advancing passed by frame time
 * while run is set and passed is below full. Until DownloaderScene reports all scenes loaded, the
 * fill never goes backwards: a lower progress keeps the previous fill.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UIProgress : MonoBehaviour
{
    public float full;
	
	/// <summary>
	/// The passed. can add this float to time when battle ends
	/// </summary>
    public float passed;
    
    public bool run;

    private Vector2 size;
    private UISprite sprite;
    private float previousProgress;

    void Start()
    {
        sprite = gameObject.GetComponent<UISprite>();
        size = sprite.localSize;
        sprite.type = UISprite.Type.Filled;
        sprite.fillDirection = UISprite.FillDirection.Horizontal;
    }

    void Update()
    {
        // passed can end slightly above full by the last frame's delta: full 5 and passed 4.99
        // plus a 0.02 delta give 5.01.
        if(run && passed < full)
            passed += Time.deltaTime;

        float progress = passed / full;

        if (DownloaderScene.isAllScenesLoaded || progress >= previousProgress)
        {
            sprite.fillAmount = progress;
            previousProgress = progress;
        }
        else
        {
            sprite.fillAmount = previousProgress;
        }
    }
    
    public void start()
    {
        run = true;
    }
    
    public void stop()
    {
        run = false;
    }
}
