/*
 * Slides a sprite along one axis by building a linear animation clip at runtime and playing it
 * through ActiveAnimation. calcPositions fills the start and stop coordinates from destination,
 * direction and the sprite size; setAnimation turns them into x and y curves over animationTime
 * and replaces the clip; startMove builds and plays it. Update is a keyboard trigger: Up arrow
 * replays with the current settings, while Down arrow first resets them to a 500-pixel upward move
 * over five seconds.
 */
using feudals2;
using UnityEngine;


public class AnimatedMove : MonoBehaviour
{


    /// <summary>
    /// Both conditions are only passed on unchanged to ActiveAnimation.Play in startMove.
    /// </summary>
    public AnimationOrTween.EnableCondition enableCondition;
    public AnimationOrTween.DisableCondition disableCondition;

    //параметр направления выравнивания


    public Direction direction;
    public Destination destination;
    /// <summary>
    /// Used as the travel distance only for Destination.None; the other modes overwrite it with a
    /// value derived from the screen and sprite size, so a later None move uses that derived
    /// distance.
    /// </summary>
    public float pixelsCount;
    /// <summary>
    /// Time of the last key on both curves, so the clip runs from 0 to this value.
    /// </summary>
    public float animationTime;


    /// <summary>
    /// Filled by calcPositions and read by setAnimation as the first and last keys of the curves;
    /// the axis that does not move gets equal start and stop values.
    /// </summary>
    private float startX;
    private float stopX;
    private float startY;
    private float stopY;
    /// <summary>
    /// One shared clip name, so each rebuild must remove the previous clip before adding the new
    /// one.
    /// </summary>
    private string clipName = "Clip";

    public enum Destination
    {
        None,
        Center,
        BehindTheScreen,
        FullSize
    }

    public enum Direction
    {
        Right,
        Left,
        Down,
        Up
    }

    private void Update()
    {
        // GetKey is true on every frame the key is held, so the clip is rebuilt and restarted each
        // frame until release.
        if (Input.GetKey(KeyCode.UpArrow))
        {
            startMove();
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            destination = Destination.None;
            direction = Direction.Up;
            pixelsCount = 500;
            animationTime = 5;
            calcPositions();
            startMove();
        }
    }


    private void startMove()
    {
        setAnimation();

        ActiveAnimation.Play(animation, clipName, AnimationOrTween.Direction.Forward, enableCondition, disableCondition);
    }
    #region Как правильно анимировать анимацию

    //Как правильно анимировать анимацию?

    private void setAnimation()
    {
        // Drops the previous clip so AddClip below can reuse the same name.
        animation.RemoveClip(clipName);
        calcPositions();

        AnimationCurve curveX = AnimationCurve.Linear(0f, this.startX, this.animationTime, this.stopX);
        AnimationCurve curveY = AnimationCurve.Linear(0f, this.startY, this.animationTime, this.stopY);
        AnimationClip clip = new AnimationClip();
        // The empty path targets this object's own Transform, and localPosition makes the
        // coordinates relative to the parent.
        clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curveX);
        clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curveY);
        animation.AddClip(clip, this.clipName);
    }


    //Вычисление координаты
    private void calcPositions()
    {
        // Needs a UISprite on the same object; its local size sets the distance in every mode
        // except None.
        Vector2 vectorSize = GetComponent<UISprite>().localSize;
        switch (destination)
            {
                case Destination.None:
                  
                    // Relative move: starts at the current position and shifts by pixelsCount,
                    // with Right and Up positive.
                    if (direction == Direction.Left || direction == Direction.Right)
                    {
                        this.startX = base.transform.localPosition.x;
                        int directionInt = direction == Direction.Right ? 1 : -1;
                        this.stopX = base.transform.localPosition.x + directionInt * pixelsCount;
                        this.startY = this.stopY = base.transform.localPosition.y;


                    }
                    else if (direction == Direction.Up || direction == Direction.Down)
                    {
                        this.startY = base.transform.localPosition.y;
                        int directionInt = direction == Direction.Up ? 1 : -1;
                        this.stopY = base.transform.localPosition.y + directionInt * pixelsCount;
                        this.startX = this.stopX = base.transform.localPosition.x;

                    }
                    break;
                case Destination.Center:
                    if (direction == Direction.Left || direction == Direction.Right)
                    {
                        // Half the interface width plus half the sprite width; e.g. width 800 and
                        // sprite width 200 give 500, so a Right move starts at x = -500 and ends
                        // at 0.
                        pixelsCount = ControlConstants.interfaceRes.x / 2 + vectorSize.x/2;
                        // The sign is reversed because direction names the travel: Left starts on
                        // the positive side and Right on the negative side.
                        int directionInt = direction == Direction.Left ? 1 : -1;
                        this.startX = directionInt * pixelsCount;
                        this.stopX = 0;    
                        this.startY = this.stopY = base.transform.localPosition.y;
                    }
                    else if (direction == Direction.Up || direction == Direction.Down)
                    {
                        pixelsCount = ControlConstants.interfaceRes.y/2 + vectorSize.y/2 ;
                        int directionInt = direction == Direction.Down ? 1 : -1;
                        this.startY = directionInt * pixelsCount;
                        this.stopY = 0;
                        this.startX = this.stopX = base.transform.localPosition.x;
                    }
                    break;
                case Destination.BehindTheScreen:
                    if (direction == Direction.Left || direction == Direction.Right)
                    {
                        // Same distance as Center but used as the end point: with the numbers
                        // above, Right goes from the current x to +500.
                        pixelsCount = ControlConstants.interfaceRes.x / 2 + vectorSize.x /2;
                        int directionInt = direction == Direction.Right ? 1 : -1;
                        this.startX = base.transform.localPosition.x;
                        this.stopX = directionInt*pixelsCount;
                        this.startY = this.stopY = base.transform.localPosition.y;
                    }
                    else if (direction == Direction.Up || direction == Direction.Down)
                    {
                        int directionInt = direction == Direction.Up ? 1 : -1;
                        pixelsCount = ControlConstants.interfaceRes.y/2 + vectorSize.y/2  ;
                        this.startY = base.transform.localPosition.y;
                        this.stopY = directionInt*pixelsCount;
                        this.startX = this.stopX = base.transform.localPosition.x;
                    }
                    break;
                case Destination.FullSize:
                    if (direction == Direction.Left || direction == Direction.Right)
                    {
                        // Moves in only until the far edge of the sprite meets the screen edge:
                        // with width 800 and sprite width 200, Left goes from 500 to 300, the
                        // sprite then spanning 200 to 400.
                        pixelsCount = vectorSize.x;
                        int directionInt = direction == Direction.Left ? 1 : -1;
                        this.startX = directionInt * (ControlConstants.interfaceRes.x/2 + pixelsCount/2);
                        this.stopX = directionInt*(ControlConstants.interfaceRes.x/2 - pixelsCount/2);
                        this.startY = this.stopY = base.transform.localPosition.y;
                    }
                    else if (direction == Direction.Up || direction == Direction.Down)
                    {
                        pixelsCount = vectorSize.y;
                        // Down gives the positive sign, so the sprite starts above and slides
                        // down; Up comes in from below.
                        int directionInt = direction == Direction.Down ? 1 : -1;
                        this.startY = directionInt * (ControlConstants.interfaceRes.y / 2 + pixelsCount / 2);
                        this.stopY = directionInt * (ControlConstants.interfaceRes.y / 2 - pixelsCount / 2);

                        this.startX = this.stopX = base.transform.localPosition.x;
                    }
                    break;
            }
    }
    #endregion
}
