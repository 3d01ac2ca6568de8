// NGUI stand-in (plain replacement for the NGUI kit; see README).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A handler the scene wires, as the inspector does: a public method of a component, by name.
/// Serializable, so Instantiate copies it with its target pointed at the copy.
/// </summary>
[Serializable]
public class EventDelegate
{
    public MonoBehaviour target;
    public string methodName;

    public EventDelegate()
    {
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    /// <summary>Runs the handlers in order; a copy, so a handler may change the list.</summary>
    public static void Execute(List<EventDelegate> handlers)
    {
        foreach (EventDelegate handler in handlers.ToArray())
        {
            handler.target.GetType().GetMethod(handler.methodName, Type.EmptyTypes).Invoke(handler.target, null);
        }
    }
}

/// <summary>
/// The OnClick message runs onClick while isEnabled. A disabled button takes no click at all:
/// UICamera.Click does not send it one.
/// </summary>
public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}

/// <summary>Setting value to a different value runs onChange; a click flips value.</summary>
public class UIToggle : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private bool value_;

    public bool value
    {
        get { return value_; }
        set
        {
            if (value_ != value)
            {
                value_ = value;
                EventDelegate.Execute(onChange);
            }
        }
    }

    public void OnClick()
    {
        value = !value;
    }
}

/// <summary>Play plays audioClip through an AudioSource on the same object while enabled.</summary>
public class UIPlaySound : MonoBehaviour
{
    public AudioClip audioClip;

    public void Play()
    {
        if (!enabled || audioClip == null)
        {
            return;
        }

        AudioSource source = gameObject.GetComponent<AudioSource>();
        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
        }

        source.clip = audioClip;
        source.Play();
    }
}

public class UICamera : MonoBehaviour
{
    /// <summary>The UI camera; the scene sets it.</summary>
    public static Camera currentCamera;

    /// <summary>
    /// Clicks go: sends the OnClick message to go (every component there that has OnClick gets
    /// it) and returns true. An object with a disabled UIButton takes no click: returns false.
    /// </summary>
    public static bool Click(GameObject go)
    {
        if (go == null)
        {
            return false;
        }

        UIButton button = go.GetComponent<UIButton>();
        if (button != null && !button.isEnabled)
        {
            return false;
        }

        go.SendMessage("OnClick");
        return true;
    }
}
