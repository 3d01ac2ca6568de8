// NGUI stand-in (plain replacement for the NGUI kit; see README).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An enabled tween moves tweenFactor by Time.deltaTime / duration toward the end of its
/// direction (1 forward, 0 reverse), applying the value each frame. At the end it applies the
/// end value, disables itself and runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float factor_;
    private bool forward_ = true;

    public float tweenFactor
    {
        get { return factor_; }
        set { factor_ = Math.Clamp(value, 0f, 1f); }
    }

    public void PlayForward()
    {
        forward_ = true;
        enabled = true;
    }

    public void PlayReverse()
    {
        forward_ = false;
        enabled = true;
    }

    /// <summary>Back to the start of the current direction, applied at once.</summary>
    public void ResetToBeginning()
    {
        factor_ = forward_ ? 0f : 1f;
        Apply(factor_);
    }

    void Update()
    {
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        factor_ = Math.Clamp(factor_ + (forward_ ? step : -step), 0f, 1f);
        Apply(factor_);

        if (factor_ == (forward_ ? 1f : 0f))
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    /// <summary>Sets the tweened value for a factor in 0..1.</summary>
    protected abstract void Apply(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1f, 1f, 1f);
    public Vector3 to = new Vector3(1f, 1f, 1f);

    protected override void Apply(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}

/// <summary>Nothing is drawn: value is the alpha.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    public float value = 1f;

    protected override void Apply(float factor)
    {
        value = from + (to - from) * factor;
    }
}
