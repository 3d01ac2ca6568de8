/*
 * Holds the path config table as one shared instance. LoadConfigManager downloads the file through
 * a SqCoroutineExe coroutine, so data is filled only on a later frame.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ProtoBuf;

public class PathReferenceManager:ConfigManager<PathReference>
{
    private static PathReferenceManager instance_ = null;

    public PathReferenceManager()
    {
    }

    /// <summary>
    /// Returns the one shared instance; LoadConfigManager loads into it, so Create must run first.
    /// </summary>
    public static PathReferenceManager Create()
    {
        if (instance_ == null)
        {
            instance_ = new PathReferenceManager();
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
            PathReferenceManager cf = ToObject<T>(www.bytes) as PathReferenceManager;
            this.data = cf.data;
            Debug.Log("sdfsdfsdf" + cf.data);
            // This only logs; a null table has already been stored above.
            if (cf.data == null)
            {
                Debug.Log("Loading null shop data");
            }
        }
    }
    public void LoadConfigManager()
    {
        // If ToString yields the type name, this gives Path.json, appended to the inherited Path.
        string filename = this.ToString();
        filename = filename.Replace("ReferenceManager", ".json");
        SqCoroutineExe.Execute(instance_.loadLocal<PathReferenceManager>(Path + filename));
        Debug.Log("Loading Text " + filename);
    }
}
