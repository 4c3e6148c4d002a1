/*
 * Shows and hides a window control together with its header in two timed phases, run as coroutines
 * on API.mainThread. show stores the click handlers, enables the header tabs and, unless
 * GameState.animateWindows is off, starts animatedShow. animatedShow waits, calls base.show, then
 * places and tweens the control and header according to the show type, and hands off to
 * endShowAnimation, which lifts the block screen and calls doAfterAnimation. hide starts a fade or
 * slide tween, and endHideAnimation deactivates the objects after the same duration. The
 * AnimatedShowInAction and AnimatedHIdeInAction flags mark the running phases, and hide is ignored
 * while a show is still running.
 */
using System.Collections;
using UnityEngine;

namespace feudals2 {

  public class AnimatedControlWithHeader : Control {
    
    /// <summary>
    /// Hide types use 1..3 and show types 10..13, and the switches compare against these exact
    /// values. Any other value gets no type-specific step but still runs the shared delay and show
    /// or hide path.
    /// </summary>
    public const int HIDE_FADE_OUT = 1;
    public const int HIDE_MOVE_TO_RIGHT = 2;
    public const int HIDE_MOVE_TO_RIGHT_HIDE_HEADER = 3;
    public const int SHOW_FADE_IN = 10;
    public const int SHOW_REMAIN_HEADER = 11;
    public const int SHOW_NOT_ANIMATE = 12;
    public const int SHOW_MOVE_TO_RIGHT = 13;
    /// <summary>
    /// These aliases add no behaviour of their own; each resolves to one of the values above. For
    /// example, SLIDE_RIGHT (3) also deactivates the header at the end of a hide.
    /// </summary>
    public const int HIDE = HIDE_MOVE_TO_RIGHT;
    public const int SLIDE_RIGHT = HIDE_MOVE_TO_RIGHT_HIDE_HEADER;
    public const int SLIDE_LEFT = SHOW_REMAIN_HEADER;
    public const int CONST_STAY_IN_FUNC = HIDE_FADE_OUT;
    public const int CONST_CHANGE_TO_OTHER = HIDE_MOVE_TO_RIGHT;

    // ids of the user-profile windows, passed as show types (10..13 as SHOW_*) and as a tooltip position (MAIN)
    public enum ControlsIDS { MAIN = 0, USER_PROFILE = 10, USER_PROFILE_1 = 11, USER_PROFILE_2 = 12, USER_PROFILE_INFO = 13 }

    // хидер. Содержит нижнюю соединительную часть., чтоб ничего не выпирало.
    protected GameObject header;
    private TweenAlpha headerAlpha;
    private TweenAlpha controlAlpha;

    public AnimatedControlWithHeader() {
    }

    
    public override void show(IClick myClick, IClick parentClick) {
      show(myClick, parentClick, SHOW_FADE_IN);
    }
    
    /// вызывать вместо метода show
    // в методе формируем эффекты, создаем анимацию и т д.
    public void show(IClick myClick, IClick parentClick, int showType) {
      // The handlers are stored before any delay because the animated path later calls base.show
      // with these same handlers, read back from the window.
      this.myClick = myClick; 
      this.parentClick = parentClick;
      visibleFlag = true;
      setActiveHeader();
      
      // With animations off, the window and header appear at once and the in-action flag is never
      // set.
      if (!GameState.animateWindows) {
        base.show(myClick, parentClick);
        NGUITools.SetActive(header, true);
        return;
      }
      // This is set before the coroutine starts, so hide(int) returns early until endShowAnimation
      // clears it.
      AnimatedShowInAction = true;
      switch (showType) {
        case SHOW_FADE_IN: 
          break;
        case SHOW_REMAIN_HEADER: 
          NGUITools.SetActive(header, true);
          break;
        // Shows synchronously and clears the flag again, so no coroutine or block screen is
        // involved.
        case SHOW_NOT_ANIMATE: 
          base.show(myClick, parentClick);
          NGUITools.SetActive(header, true);
          AnimatedShowInAction = false;
          return;
        case SHOW_MOVE_TO_RIGHT: 
          break;
      }


      API.mainThread.StartCoroutine(animatedShow(this, showType));
      
    } // show
    
    /// вызывать в методе анимации после задержки
    protected void showImmediately(IClick myClick0, IClick parentClick0) {
      base.show(myClick0, parentClick0);
    }
    
    private IEnumerator animatedShow(AnimatedControlWithHeader window, int showType) {
      // Only SHOW_REMAIN_HEADER acts before the delay: the header stays visible while the control
      // is tweened off to x = 2048.
      switch (showType) {
        case SHOW_FADE_IN: 
          break;
        case SHOW_REMAIN_HEADER: 
          NGUITools.SetActive(window.header, true);
          TweenPosition.Begin(window.cntrl, GameState.windowAnimDuration, new Vector3(2048f, GameState.windowPositionY));
          break;
        case SHOW_NOT_ANIMATE: 
          break;
        case SHOW_MOVE_TO_RIGHT: 
          break;
      }
      // Waits 100 ms longer than the animation duration in milliseconds before the window is shown
      // and repositioned.
      yield return new SynelixFeudals.WaitForTime(GameState.windowAnimDurationMillis + 100);
      // The block screen shown here stays up until endShowAnimation hides it.
      CommonHelper.showBlockScreen();    
      window.showImmediately(window.myClick, window.parentClick);
      
      NGUITools.SetActive(window.header, true);
      
      switch (showType) {
        case SHOW_FADE_IN: 
          // The control starts one active height below its rest position and rises to
          // windowPositionY.
          window.cntrl.transform.localPosition = new Vector3(0f, -window.getActiveHeight() + GameState.windowPositionY);
          TweenPosition.Begin(window.cntrl, GameState.windowAnimDuration, new Vector3(0f, GameState.windowPositionY));
          
          // The header starts above the window's top edge and drops by its own height. For
          // example, an active height of 600 and a header height of 40 give a move from y = 320 to
          // y = 280.
          float headerHeight = window.header.GetComponent<UISprite>().height;
          window.header.transform.localPosition = new Vector3(window.header.transform.localPosition.x, window.getActiveHeight() / 2 + headerHeight / 2f);
          TweenPosition.Begin(window.header, GameState.windowAnimDuration, new Vector3(window.header.transform.localPosition.x, window.getActiveHeight() / 2 - headerHeight / 2f));
          break;
        case SHOW_REMAIN_HEADER: 
          window.cntrl.transform.localPosition = new Vector3(0f, -window.getActiveHeight() + GameState.windowPositionY);
          TweenPosition.Begin(window.cntrl, GameState.windowAnimDuration, new Vector3(0f, GameState.windowPositionY));
          break;
        case SHOW_NOT_ANIMATE: 
          break;
        case SHOW_MOVE_TO_RIGHT: 
          NGUITools.SetActive(window.header, true);
          // No start position is set, so the control tweens from wherever it currently sits, such
          // as x = 2048 after a slide-out hide.
          TweenPosition.Begin(window.cntrl, GameState.windowAnimDuration, new Vector3(0f, GameState.windowPositionY));
          break;
      }
      // Chained as a second coroutine so the finishing steps run one animation length after these
      // tweens start.
      API.mainThread.StartCoroutine(endShowAnimation(window, showType));
    
    } // animatedShow
    
    
    public IEnumerator endShowAnimation(AnimatedControlWithHeader window, int showType) {
      yield return new SynelixFeudals.WaitForTime(GameState.windowAnimDurationMillis);    

      switch (showType) {
        case SHOW_FADE_IN: 
          break;
        case SHOW_REMAIN_HEADER: 
          NGUITools.SetActive(window.header, true);
          break;
        case SHOW_NOT_ANIMATE: 
          break;
        case SHOW_MOVE_TO_RIGHT: 
          break;
      }

      // The hook runs before AnimatedShowInAction drops, so any hide request made inside
      // doAfterAnimation is still ignored.
      CommonHelper.hideBlockScreen();
      doAfterAnimation();
      AnimatedShowInAction = false;
    } // endAnimation
     
    /// вызывается после окончанипя анимации (окончания показа окна)
    public virtual void doAfterAnimation() {
    }
    
    /// hide with default type
    public override void hide() {
      // A plain hide fades out both the control and the header.
      hide(HIDE_FADE_OUT);
    }
    
    public void hide(int hideType) {
      // A request to hide an invisible window, or one still animating in, is dropped rather than
      // queued.
      if (!isVisible() || AnimatedShowInAction) return;
      if (!GameState.animateWindows) {
        base.hide();
        NGUITools.SetActive(cntrl, false);
        NGUITools.SetActive(header, false);
        return;
      }
      AnimatedHIdeInAction = true;
      switch (hideType) {
        case HIDE_FADE_OUT: 
          // Both alpha tweens go to 0; endHideAnimation restores the alpha afterwards.
          TweenAlpha.Begin(cntrl, GameState.windowAnimDuration, 0f);
          TweenAlpha.Begin(header, GameState.windowAnimDuration, 0f);
          break;
        case HIDE_MOVE_TO_RIGHT: 
        case HIDE_MOVE_TO_RIGHT_HIDE_HEADER: 
          // Both slide variants move only the control off to x = 2048. They differ only in whether
          // endHideAnimation deactivates the header.
          TweenPosition.Begin(cntrl, GameState.windowAnimDuration, new Vector3(2048f, GameState.windowPositionY));
          break;
      }
      CommonHelper.showBlockScreen();
      API.mainThread.StartCoroutine(endHideAnimation(this, hideType));
    
    } // animatedHidePanel
    
    /// вызывать в методе анимации после задержки
    protected void hideImmediately() {
      base.hide();
      AnimatedHIdeInAction = false;
    }
    
    
    private IEnumerator endHideAnimation(AnimatedControlWithHeader window, int hideType) {
      yield return new SynelixFeudals.WaitForTime(GameState.windowAnimDurationMillis);    

      // base.hide and the flag reset run first, then the type-specific deactivation.
      window.hideImmediately();
      switch (hideType) {
        case HIDE_FADE_OUT: 
          NGUITools.SetActive(window.cntrl, false);
          NGUITools.SetActive(window.header, false);
          // The fade tweens are disabled and sprite alpha is reset to 1 so a later show does not
          // start transparent. Either object may lack a UISprite, which is why each reset is
          // null-checked.
          window.cntrl.GetComponent<TweenAlpha>().enabled = false;
          window.header.GetComponent<TweenAlpha>().enabled = false;
          UISprite cs = window.cntrl.GetComponent<UISprite>();
          if (cs != null) cs.alpha = 1f;
          UISprite hs = window.header.GetComponent<UISprite>();
          if (hs != null) hs.alpha = 1f;
          
          break;
        case HIDE_MOVE_TO_RIGHT: 
          // Unlike HIDE_MOVE_TO_RIGHT_HIDE_HEADER, this case leaves the header active.
          NGUITools.SetActive(window.cntrl, false);
          break;
        case HIDE_MOVE_TO_RIGHT_HIDE_HEADER: 
          NGUITools.SetActive(window.cntrl, false);
          NGUITools.SetActive(window.header, false);
          break;
      }
      CommonHelper.hideBlockScreen();
      AnimatedHIdeInAction = false;
    } // endAnimation
    
    private void setActiveHeader() {
      // Re-enables the colliders on header children named Tab1 through Tab4; any tab that is not
      // found is skipped.
      for (int i = 1; i <= 4; i++) {
        GameObject tab = ControlCollection.getControlChildByName(header, "Tab" + i);
        if (tab != null) {
          tab.GetComponent<BoxCollider>().enabled = true;
        }
      }
      
    }
    
  }
} // package
