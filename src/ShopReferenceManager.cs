/*
 * Holds the shop config table as one shared instance. LoadConfigManager downloads the file through
 * a SqCoroutineExe coroutine, so data is filled only on a later frame. Unlike the other tables, it
 * logs each empty stage of the load.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ProtoBuf;

public class ShopReferenceManager:ConfigManager<ShopReference>
{
    private static ShopReferenceManager instance_ = null;

    public ShopReferenceManager()
    {
    }

    /// <summary>
    /// Returns the one shared instance; LoadConfigManager loads into it, so Create must run first.
    /// </summary>
    public static ShopReferenceManager Create()
    {
        if (instance_ == null)
        {
            instance_ = new ShopReferenceManager();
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
        if (www!=null)
        {
            // A null byte array is only logged; deserialization still goes ahead.
            if (www.bytes == null)
            {
                Debug.Log("Loading null shop wwwDate.bytes");
            }
            
            ShopReferenceManager cf = ToObject<T>(www.bytes) as ShopReferenceManager;
            this.data = cf.data;
            Debug.Log("sdfsdfsdf" + cf.data);
            if (cf.data == null)
            {
                Debug.Log("Loading null shop data");
            }
        }
        else
        {
            Debug.Log("Loading null shop wwwDate");
        }
    }
    public void LoadConfigManager()
    {
        // If ToString yields the type name, this gives Shop.json, appended to the inherited Path.
        string filename = this.ToString();
        filename = filename.Replace("ReferenceManager", ".json");
        SqCoroutineExe.Execute(instance_.loadLocal<ShopReferenceManager>(Path + filename));
        Debug.Log("Loading Text "+filename);
    }
}
