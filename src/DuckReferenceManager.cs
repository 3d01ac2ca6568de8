/*
 * Holds the duck config table as one shared instance. LoadConfigManager downloads the file through
 * a SqCoroutineExe coroutine, so data appears only on a later frame.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ProtoBuf;

public class DuckReferenceManager:ConfigManager<DuckReference>
{
    private static DuckReferenceManager instance_ = null;

    public DuckReferenceManager()
    {
    }

    /// <summary>
    /// Returns the one shared instance; LoadConfigManager loads into it, so Create must run first.
    /// </summary>
    public static DuckReferenceManager Create()
    {
        if (instance_ == null)
        {
            instance_ = new DuckReferenceManager();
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
            DuckReferenceManager cf = ToObject<T>(www.bytes) as DuckReferenceManager;
            this.data = cf.data;
        }
    }
    public void LoadConfigManager()
    {
        // If ToString yields the type name, this gives Duck.json, appended to the inherited Path.
        string filename = this.ToString();
        filename = filename.Replace("ReferenceManager", ".json");
        SqCoroutineExe.Execute(instance_.loadLocal<DuckReferenceManager>(Path + filename));
        Debug.Log("Loading Text " + filename);
    }
}
