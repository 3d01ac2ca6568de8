/*
 * Holds the bubble config table as one shared instance. LoadConfigManager downloads the file
 * through a SqCoroutineExe coroutine, so data is filled only on a later frame.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ProtoBuf;

public class BubbleReferenceManager:ConfigManager<BubbleReference>
{
    private static BubbleReferenceManager instance_ = null;

    public BubbleReferenceManager()
    {
    }

    /// <summary>
    /// Returns the one shared instance; LoadConfigManager loads into it, so Create must run first.
    /// </summary>
    public static BubbleReferenceManager Create()
    {
        if (instance_ == null)
        {
            instance_ = new BubbleReferenceManager();
            return instance_;
        }
        else
        {
            return instance_;
        }
    }
    IEnumerator loadLocal<T>(string path) where T : ConfigBase
    {
        Debug.Log("Loading null " + path);
        WWW www = new WWW(path);
        yield return www;
        if (www != null)
        {
            Debug.Log("data == " + www.data);
            BubbleReferenceManager cf = ToObject<T>(www.bytes) as BubbleReferenceManager;
            this.data = cf.data;
        }
    }
    public void LoadConfigManager()
    {
        // If ToString yields the type name, this gives Bubble.json, appended to the inherited
        // Path.
        string filename = this.ToString();
        filename = filename.Replace("ReferenceManager", ".json");
        SqCoroutineExe.Execute(instance_.loadLocal<BubbleReferenceManager>(Path + filename));
        Debug.Log("Loading Text " + filename);
    }
}
