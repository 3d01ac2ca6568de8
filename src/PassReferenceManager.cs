/*
 * Holds the level config table as one shared instance. LoadConfigManager downloads the file
 * through a SqCoroutineExe coroutine, so data is filled only on a later frame.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ProtoBuf;

public class PassReferenceManager:ConfigManager<PassReference>
{
    private static PassReferenceManager instance_ = null;

    public PassReferenceManager()
    {
    }

    /// <summary>
    /// Returns the one shared instance; LoadConfigManager loads into it, so Create must run first.
    /// </summary>
    public static PassReferenceManager Create()
    {
        if (instance_ == null)
        {
            instance_ = new PassReferenceManager();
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
            PassReferenceManager cf = ToObject<T>(www.bytes) as PassReferenceManager;
            this.data = cf.data;
        }
    }
    public void LoadConfigManager()
    {
        // If ToString yields the type name, this gives Pass.json, appended to the inherited Path.
        string filename = this.ToString();
        filename = filename.Replace("ReferenceManager", ".json");
        SqCoroutineExe.Execute(instance_.loadLocal<PassReferenceManager>(Path + filename));
        Debug.Log("Loading Text " + filename);
    }
}
