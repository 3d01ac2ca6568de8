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
        if (instance_ == null)
        {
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
    }

    IEnumerator CloseShowMessage()
    {
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }
}
