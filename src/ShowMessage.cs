/*
 * Shows a short text message that fades and slides in, then hides itself after one second; every
 * call reuses the static instance set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.obtevo;

public class ShowMessage : SqComponent
{
    public static ShowMessage instance_;

    public UILabel mainLabel_;

    public TweenAlpha animAlpha;
    public TweenPosition animPosition;

    // Use this for initialization
    void Awake()
    {
        instance_ = this;
    }

    public static void CreateMsgUI(string textString)
    {
        // A window opened since hides the message, so it is shown again.
        if (instance_ == null || !instance_.gameObject.activeInHierarchy)
        {
            // Relies on opening the window to run Awake and set instance_ before the label is
            // written.
            ShowWindowUI(UIWindow.SHOWMESSAGE);
        }

        instance_.mainLabel_.text = textString;

        instance_.replayTween();
    }

    public void replayTween()
    {
        animAlpha.ResetToBeginning();
        animAlpha.PlayForward();

        animPosition.ResetToBeginning();
        animPosition.PlayForward();

        StopCoroutine("CloseShowMessage");
        // Started by name so the stop above can cancel a pending hide, which gives each new
        // message a full second.
        StartCoroutine("CloseShowMessage");
    }

    IEnumerator CloseShowMessage()
    {
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }
}
