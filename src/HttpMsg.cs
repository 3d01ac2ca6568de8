/*
 * Wraps Unity WWW requests for POST and GET. Create makes the single shared instance, and it must
 * be called before either send method. Each send method runs a request coroutine through
 * SqCoroutineExe, since this plain class cannot start coroutines itself, and the response text
 * goes to the given callback.
 */
using UnityEngine;
using System.Collections;

public class HttpMsg
{

    public delegate void CallBack(string sjson);

    static HttpMsg instance_;
    /// <summary>
    /// Holds only the most recently passed callback; the request coroutines use their own parameter
    /// instead.
    /// </summary>
    public CallBack call_;

    public static HttpMsg Create()
    {
        if (instance_ == null)
        {
            instance_ = new HttpMsg();
        }
        return instance_;
    }

    //通过发送消息
    public static void SendMsgByPost(string url, WWWForm form, CallBack call)
    {
        if (instance_ != null)
        {
            // Each request keeps the callback it was sent with, so a later request does not take
            // the answer of one still waiting.
            SqCoroutineExe.Execute(instance_.SendRequestByPost(url, form, call));
        }
        instance_.call_ = call;
    }

    IEnumerator SendRequestByPost(string url, WWWForm form, CallBack call)
    {
        Debug.Log(url);
        WWW data = new WWW(url, form);
        // Yielding the WWW object suspends until the download finishes; the callback then receives
        // data.text.
        yield return data;
        //返回值到宏观处理
        if (data != null)
        {
            if (call != null)
            {
                call(data.text);
            }
            else
            {
                Debug.LogError("no callback method found!");
            }
        }
        else
        {
            Debug.Log(data.error);
        }
    }

    //通过网址链接获取消息
    public static void SendMsgByGet(string url, CallBack call)
    {
        if (instance_ != null)
        {
            SqCoroutineExe.Execute(instance_.SendRequestByGet(url, call));
        }
        instance_.call_ = call;
    }
    IEnumerator SendRequestByGet(string url, CallBack call)
    {
        WWW data = new WWW(url);
        yield return data;
        if (data != null)
        {
            if (call != null)
            {
                call(data.text);
            }
            else
            {
                Debug.LogError("no callback method found!");
            }
        }
        else
        {
            Debug.Log(data.error);
        }
    }
}
