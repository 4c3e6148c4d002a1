using System;
using feudals2;
using UnityEngine;

/// <summary>
/// Счётчик накопленных ресурсов (родственник UICountDown): показывает, сколько набралось
/// за прошедшее время при скорости speed в час, не больше max
/// </summary>
[RequireComponent(typeof(UILabel))]
public class UICountDownDigit : MonoBehaviour
{
    public float counter;

    private bool run;
    private float passedAtStart;
    private float full;
    private long startTime;
    private long speed;
    private long max;
    private UILabel label;

    /// <summary>
    /// passed, full - секунды от начала накопления; true, если счётчик запущен этим вызовом
    /// </summary>
    public bool startIfNotStartedWithParams(float passed, float full, long speed, long max)
    {
        if (run)
        {
            return false;
        }
        this.passedAtStart = passed;
        this.full = full;
        this.speed = speed;
        this.max = max;
        startTime = ServerTimer.CurrentServerTimeInSecond;
        run = true;
        return true;
    }

    /// <summary>
    /// true, если счётчик шёл и остановлен
    /// </summary>
    public bool stopIfStartedWithParams()
    {
        if (!run)
        {
            return false;
        }
        run = false;
        return true;
    }

    public void updateMaxCapacity(long max)
    {
        this.max = max;
    }

    void Update()
    {
        if (run)
        {
            float passed = Math.Min(full, passedAtStart + (ServerTimer.CurrentServerTimeInSecond - startTime));
            counter = Math.Min(max, passed * speed / 3600f);
        }
        if (null == label)
        {
            label = gameObject.GetComponent<UILabel>();
        }
        label.text = ((int)counter).ToString();
    }
}
