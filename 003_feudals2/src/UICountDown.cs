/*
 * Label timer driven by server time: it counts down to a finish moment when direction < 0 and up
 * from a start value when direction > 0. The time setter or startWithFinishEvent fixes _time,
 * _trueTimeAtSetTime and _trueTimeFinishAt, and start or startForward set the direction and run
 * flag. Update recomputes the value each frame from server time rather than adding frame deltas,
 * writes it into the UILabel, and at zero fires a request and a control update. When
 * startWithFinishEvent starts a timer, it moves those finish actions into a
 * UICountDownOnFinishEvent on EventQueue.
 */
using System;
using feudals2;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(UILabel))]
public class UICountDown : MonoBehaviour
{
    public const int getStatusPromoBonusMainWindow = CommonConstants.REQUEST_FINISHED_TUTORIAL;
    [SerializeField]
    private double _time;
    [SerializeField]
    private double _trueTimeAtSetTime;
    [SerializeField]
    private double _trueTimeFinishAt;
    [SerializeField]
    private bool run;
    
	private bool finising;
    
    [SerializeField] public bool onlyMinutes;
	[SerializeField] public bool showFourDigits;
    [SerializeField] private int direction;
    
    [NonSerialized] public feudals2.Control updateControlWhenFinish;
    
    
    [SerializeField] public int getterToCall;
    [SerializeField] public string getterParam1;
    [SerializeField] public string getterParam2;
    [SerializeField] public string getterParam3;
    [SerializeField] public string getterParam4;
    
    private UILabel label;

    public float time
    {
        get { return (float) _time; }
        set
        {
            // Setting time anchors it at the current server second: time = 90 at server time 1000
            // puts the finish at 1090.
            _time = value;
            _trueTimeAtSetTime = ServerTimer.CurrentServerTimeInSecond;
            _trueTimeFinishAt = _trueTimeAtSetTime + _time;
        }
    }

    public bool Running
    {
        get { return run; }
    }

    void Start()
    {
        if (null == label)
        {
            label = gameObject.GetComponent<UILabel>();
        }
    }

    void Update()
    {
        double timeLeft = 0;
        bool finished = false;

        if (run)
        {
            double trueTimeNow = ServerTimer.CurrentServerTimeInSecond;

            if (direction > 0)
            {
                // Counting up adds the elapsed server seconds to the starting _time and is never
                // clamped.
                timeLeft = _time + (trueTimeNow - _trueTimeAtSetTime);
            }
            else if (direction < 0)
            {
                timeLeft = _trueTimeFinishAt - trueTimeNow;
                if (timeLeft <= 0)
                {
                    run = false;
                    finished = true;
                }
            }
            else
            {
                // Direction 0 stops the timer and leaves the label text unchanged.
                run = false;
                feudals2.Log.e("UICountDown", "direction == 0 !!!");
                return;
            }
            
        }

        if (run || finished)
        {
            if (direction < 0)
            {
                // The displayed countdown stays within 0 to _time, so a late frame shows zero and
                // a server clock that moves backwards never shows more than the start value.
                timeLeft = Math.Min(_time, timeLeft);
                timeLeft = Math.Max(0, timeLeft);
            }

            TimeSpan span = TimeSpan.FromSeconds(timeLeft);

            string text = string.Empty;
            if(onlyMinutes)
            {
                // Shows minutes and seconds only, dropping hours: 3725 s shows 02:05.
                text = string.Format("{0:D2}:{1:D2}", span.Minutes, span.Seconds);
            }
            else
            {
                // The default format is HH:MM:SS, or days plus HH:MM once a full day remains:
                // 93784 s gives "1", then DAYS_REDUCTION, then " 02:03".
                text = string.Format("{0:D2}:{1:D2}", span.Hours, span.Minutes);
                if (span.Days != 0)
                {
                    text = span.Days + feudals2.TextConstants.DAYS_REDUCTION() + " " + text;
                }
                else
                {
                    text += string.Format(":{0:D2}", span.Seconds);
                }
            }
			// showFourDigits replaces whatever text was built above with the two largest units
			// present.
			if(showFourDigits)
			{
				if(span.Days != 0)
				{
	                text = feudals2.CommonHelper.getDaysAsStringFormat(span.Days);
				}
				else if(span.Hours != 0)
				{
					text = string.Format("{0:D2}:{1:D2}", span.Hours, span.Minutes);
				}
				else
				{
					text = string.Format("{0:D2}:{1:D2}", span.Minutes, span.Seconds);
				}
			}
            label.text = text;
        }

        // finished is true only on the frame the countdown crosses zero, because run is cleared in
        // that same frame. finising marks the span during which the finish actions run.
        if (!finising && finished)
        {
            finising = true;
            
            if (getterToCall > 0)
            {
                feudals2.PostWorker.addRequest(getterToCall, getterParam1, getterParam2, getterParam3, getterParam4, null);
            }
            
            if (null != updateControlWhenFinish)
            {
                updateControlWhenFinish.update();
            }

            finising = false;
        }
    }

    /// <summary>
    /// Returns -1 when no direction is set, otherwise the seconds left to _trueTimeFinishAt; start
    /// and startForward set the direction before reading it.
    /// </summary>
    private double TimeLeft
    {
        get
        {
            if (direction == 0)
                return -1;

            return _trueTimeFinishAt - ServerTimer.CurrentServerTimeInSecond;
        }
    }

    public void startWithFinishEvent(int direction, double finishTimeSeconds)
    {
        long nowTime = ServerTimer.CurrentServerTimeInSecond;
        // While running, a new finish moment only retargets the timer, leaving direction and
        // finish actions as they were. The same finish moment changes nothing.
        if (run || finising)
        {
            if (_trueTimeFinishAt == finishTimeSeconds)
                return;

            _trueTimeFinishAt = finishTimeSeconds;
            _trueTimeAtSetTime = nowTime;
            _time = finishTimeSeconds - nowTime;
            return;
        }

        // A finish moment that has already been reached leaves the timer stopped.
        if (nowTime >= finishTimeSeconds)
            return;

        _trueTimeFinishAt = finishTimeSeconds;
        _trueTimeAtSetTime = nowTime;
        _time = finishTimeSeconds - nowTime;
        this.direction = direction;

        // Finish actions move into an EventQueue event stamped in milliseconds (a finish at 1090 s
        // gives 1090000). They are cleared here, so Update's own finish branch finds nothing to
        // fire.
        if (0 < getterToCall || null != updateControlWhenFinish)
        {
            EventQueue.instance().Enqueue(new UICountDownOnFinishEvent((long)(1000*_trueTimeFinishAt), updateControlWhenFinish, getterToCall, getterParam1, getterParam2, getterParam3, getterParam4));
            getterToCall = -1;
            updateControlWhenFinish = null;
        }

        run = true;
    }

    public void start()
    {
        direction = -1;
        if (!run && TimeLeft > 0)
        {
            run = true;
        }
    }
	
    /// <summary>
    /// Like start, this checks TimeLeft against _trueTimeFinishAt, so counting forward also needs a
    /// finish moment in the future.
    /// </summary>
    public void startForward()
    {
        direction =  1;
        if (!run && TimeLeft > 0)
        {
            run = true;
        }
    }

    public void stop()
    {
        run = false;
    }
}

/// <summary>
/// Carries a timer's finish actions: execute queues the getter request when getterToCall is
/// positive and updates the control when one was given.
/// </summary>
class UICountDownOnFinishEvent : GameEvent
{
    private int getterToCall = -1;
    private string getterParam1;
    private string getterParam2;
    private string getterParam3;
    private string getterParam4;
    private Control updateControlWhenFinish;

    public UICountDownOnFinishEvent(long finishTime, Control updateControlWhenFinish, int getterToCall, string getterParam1, string getterParam2, string getterParam3, string getterParam4) : base(finishTime) 
    {
        this.getterToCall = getterToCall;
        this.getterParam1 = getterParam1;
        this.getterParam2 = getterParam2;
        this.getterParam3 = getterParam3;
        this.getterParam4 = getterParam4;
        this.updateControlWhenFinish = updateControlWhenFinish;
    }

    override public void execute()
    {
        if (0 < getterToCall)
        {
            PostHelper.queRequest(getterToCall, getterParam1, getterParam2, getterParam3, getterParam4);
        }
        
        if (null != updateControlWhenFinish)
        {
            updateControlWhenFinish.update();
        }
    }
}
