/*
 * Turns Unity's raw input into map gestures each time ProcessInputEvents runs. Touch arrays go to
 * the world map as wrapped touches, a held left mouse button becomes a
 * Began/Moved/Stationary/Ended sequence, and the scroll wheel is replayed as a synthetic
 * two-finger pinch. Enter must run first, because the touch and wheel paths only fire while their
 * private events have subscribers; Clear removes those subscribers again. Static fields carry
 * press time, press position and button state between calls, so all callers share one set of press
 * state.
 */
using System;

using UnityEngine;

namespace feudals2
{
    public class MapTouches
    {
        /// <summary>
        /// Screen position where the current mouse press began; it is not updated on movement, so
        /// Moved is reported on every frame the cursor is anywhere other than this point.
        /// </summary>
        private static UnityEngine.Vector3 touchCoords = new UnityEngine.Vector3();
        /// <summary>
        /// Time.time of the current press start, shared by the touch long-press timer and the mouse
        /// hold timer.
        /// </summary>
        private static float touchTime;
        /// <summary>
        /// Set on a new mouse press and cleared once the button has been held still for between 0.3
        /// and 0.9 seconds.
        /// </summary>
        private static bool showAnimation;

        private static event Action<TouchPhase, Vector3> MouseClickEvent;
        
        /// <summary>
        /// Raises MouseClickEvent only when a handler is attached, so nothing happens before Enter.
        /// </summary>
        private static void OnMouseClick(TouchPhase status, Vector3 pos)
        {
            if (MouseClickEvent != null)
            {
                MouseClickEvent(status, pos);
            }
        }

        /// <summary>
        /// Last wheel axis value read, kept between calls.
        /// </summary>
        private static float scrollWheelEvent;

        private static event Action<float, Vector2> MouseScrollWheelEvent;

        private static event Action<Touch[]> InputTouchEvent;
        /// <summary>
        /// Drops the whole frame's touches while an NGUI widget is under the pointer, so taps on
        /// the interface don't also act on the map. Otherwise it copies each touch's position and
        /// phase, in order, into a wrapper array.
        /// </summary>
        private static void _InputTouchEvent(Touch[] collectionTouches)
        {
            if (UICamera.hoveredObject != null)
            {
                return;
            }

            SurfaceView.TouchWrapper[] touches = new SurfaceView.TouchWrapper[collectionTouches.Length];
            for (int i = 0; i < collectionTouches.Length; i++)
            {
                touches[i] = new SurfaceView.TouchWrapper(collectionTouches[i].position, collectionTouches[i].phase);
            }

            feudals2.WorldMap.instance().TouchEvent(touches);
        }

        private static bool longPressDetected = false;
        private static bool newTouch = false;
        /// <summary>
        /// Reads input in a fixed order: touches, the Android back key, the mouse button, then the
        /// wheel. Because it compares against Time.time and uses GetKeyDown, it relies on being
        /// called once per frame.
        /// </summary>
        public static void ProcessInputEvents()
        {
            ObjectPosition opObj = null;

            // Touch handling is skipped entirely until Enter has attached _InputTouchEvent.
            // Multi-touch frames skip the long-press bookkeeping but still forward every touch.
            if (Input.touchCount > 0 && null != InputTouchEvent)
            {
                if (Input.touchCount == 1)
                {
                    //long tap detecting routine
                    Touch[] collectionTouch = new Touch[1];
                    Touch touch = Input.GetTouch(0);

                    // When an object lies under the pointer, the arrow constructor is hidden on
                    // Began and Stationary frames.
                    opObj = VisibleMap.instance().objects.getObjectOnCoords(ScreenHelper.screenCoordsToMapCoords(Input.mousePosition));

                    // A long press needs newTouch set, either at Began or on the first Stationary
                    // frame, followed by more than one second held still. For example, Began at
                    // 10.0 and still at 11.05 sets longPressDetected and clears newTouch, so the
                    // timer isn't restarted while the finger stays down. Any Moved, Ended or
                    // Canceled phase resets both flags.
                    if (touch.phase == TouchPhase.Began)
                    {
                        newTouch = true;
                        touchTime = Time.time;
                        if (opObj != null)
                        {
                            CommonHelper.hideArrowConstructor();
                        }
                    }
                    else if (touch.phase == TouchPhase.Stationary)
                    {
                        if ((newTouch) && Time.time - touchTime > 1.0f)
                        {
                            newTouch = false;
                            longPressDetected = true;
                        }
                        else if ((!newTouch) && ((!longPressDetected)))
                        {
                            newTouch = true;
                            touchTime = Time.time;
                        }

                        if (opObj != null)
                        {
                            CommonHelper.hideArrowConstructor();
                        }
                    }
                    else
                    {
                        newTouch = false;
                        longPressDetected = false;
                    }
                }

                MapTouches.InputTouchEvent(Input.touches);
            }

            // The Android back key opens the big assistant window asking to confirm exit; yes
            // quits the application, no closes that window.
            if (Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
            {
                AssistantBigControl assistantBigControl = (AssistantBigControl) ControlCollection.getInstance().getNamedControl("AssistantBigWindow");
                (new IOpenAssistantBigClick(
                  TextConstants.CONFIRM_EXIT(),
                  TextConstants.YES(),
                  TextConstants.NO(),
                  (IClick)new IApplicationQuitClick(),
                  (IClick)new ICloseClick((Control) assistantBigControl))).onClick();
            }

            // Only presses inside the screen rectangle and not over an NGUI widget count.
            // Releasing the button, or leaving either area, ends the press.
            Rect validScreen = new Rect(0, 0, Screen.width, Screen.height);
            if (Input.GetMouseButton(0) && UICamera.hoveredObject == null && validScreen.Contains(Input.mousePosition))
            {
                // Records whether the button was already down on the previous call, so Began is
                // sent only on the first frame of a press.
                if (MapTouches.lastUpdateMouseClick)
                {
                   if (touchCoords.Equals(Input.mousePosition))
                    {
                        if (Time.time - touchTime > 0.3 && Time.time - touchTime < 0.9 && showAnimation)
                        {
                            showAnimation = false;
                        }

                        // Stationary is raised on every frame the cursor stays at the start point
                        // after one second, not just once.
                        if (Time.time - touchTime > 1)
                        {
                            MapTouches.OnMouseClick(TouchPhase.Stationary, Input.mousePosition);
                        }
                    }
                    else
                    {
                        MapTouches.OnMouseClick(TouchPhase.Moved, Input.mousePosition);
                    }
                }
                else
                {
                    MapTouches.OnMouseClick(TouchPhase.Began, Input.mousePosition);

                    touchTime = Time.time;
                    touchCoords = Input.mousePosition;
                    MapTouches.lastUpdateMouseClick = true;
                    showAnimation = true;
                }
            }
            else if (MapTouches.lastUpdateMouseClick)
            {
                // Ended is sent once with the current pointer position, then the state is reset
                // for the next press.
                MapTouches.OnMouseClick(TouchPhase.Ended, Input.mousePosition);
                MapTouches.lastUpdateMouseClick = false;
            }

            // A non-zero wheel value is forwarded only after Enter has attached a handler.
            MapTouches.scrollWheelEvent = Input.GetAxis("Mouse ScrollWheel");
            if (MapTouches.scrollWheelEvent != 0 && null != MouseScrollWheelEvent)
            {
                MapTouches.MouseScrollWheelEvent(MapTouches.scrollWheelEvent, (UnityEngine.Vector2)Input.mousePosition);
            }
        }

        /// <summary>
        /// True while a qualifying mouse press is in progress.
        /// </summary>
        private static bool lastUpdateMouseClick = false;
        /// <summary>
        /// Calling Enter twice without Clear in between attaches each handler twice, so every event
        /// would then be handled twice.
        /// </summary>
        public static void Enter()
        {
            MouseClickEvent += _MouseClickEvent;
            MouseScrollWheelEvent += _MouseScrollWheelEvent;
            InputTouchEvent += _InputTouchEvent;
        }

        public static void Clear()
        {
            MouseClickEvent -= _MouseClickEvent;
            MouseScrollWheelEvent -= _MouseScrollWheelEvent;
            InputTouchEvent -= _InputTouchEvent;
        }

        private static void _MouseClickEvent(UnityEngine.TouchPhase status, UnityEngine.Vector3 coor)
        {
        }

        private static float MScrollWheel = 0.0f;
        private static float MScrollWheelLast = 0.0f;
        /// <summary>
        /// Feeds the world map a fake pinch made of two touches set a horizontal distance apart
        /// from the cursor. If no scale gesture is under way, it first sends Began touches 100 ×
        /// currentScale apart and sets PreviousDistance to that gap. It then sends Moved touches at
        /// PreviousDistance + value × 30; at scale 1.0 with value 0.1, the gap starts at 100 and
        /// moves to 103. A negative value at minScale, or a positive one at maxScale, keeps the
        /// same gap.
        /// </summary>
        private static void _MouseScrollWheelEvent(float value, UnityEngine.Vector2 mousePosition)
        {
            MScrollWheel += value;
            MScrollWheelLast = value;

            SurfaceView.TouchWrapper[] touch = new SurfaceView.TouchWrapper[2];
            bool isAlreadyPinching = feudals2.WorldMap.instance().IsScaleActive();
            if (!isAlreadyPinching)
            {
                touch[0] = new SurfaceView.TouchWrapper(mousePosition, TouchPhase.Began);
                touch[1] = new SurfaceView.TouchWrapper(
                           new Vector2(mousePosition.x + ScreenHelper.currentScale * 100, mousePosition.y), TouchPhase.Began);
                
                feudals2.WorldMap.instance().TouchEvent(touch);
                // Set after the Began event, so the Moved step below builds on this starting gap.
                feudals2.WorldMap.instance().PreviousDistance = ScreenHelper.currentScale * 100;
            }

            float newDist = feudals2.WorldMap.instance().PreviousDistance + value * 30.0f;
            if ( (value < 0 && ScreenHelper.currentScale <= ScreenHelper.minScale) ||
                 (value > 0 && ScreenHelper.currentScale >= ScreenHelper.maxScale) )
            {
                newDist = feudals2.WorldMap.instance().PreviousDistance;
            }
            
            touch[0] = new SurfaceView.TouchWrapper(mousePosition, TouchPhase.Moved);
            touch[1] = new SurfaceView.TouchWrapper(
                       new Vector2(mousePosition.x + newDist, mousePosition.y), TouchPhase.Moved);
            
            feudals2.WorldMap.instance().TouchEvent(touch);
        }
    }
}
