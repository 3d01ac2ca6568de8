/*
 * Holds the combo prop-reward table as one shared instance. LoadConfigManager downloads the file
 * through a SqCoroutineExe coroutine, so data is filled only on a later frame.
 */
using UnityEngine;
using System.Collections;

public class PropRewardReferenceManager:ConfigManager<PropRewardReference>
{
    private static PropRewardReferenceManager instance_ = null;

    public PropRewardReferenceManager()
    {
    }

    /// <summary>
    /// Returns the one shared instance; LoadConfigManager loads into it, so Create must run first.
    /// </summary>
    public static PropRewardReferenceManager Create()
    {
        if (instance_ == null)
        {
            instance_ = new PropRewardReferenceManager();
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
            PropRewardReferenceManager cf = ToObject<T>(www.bytes) as PropRewardReferenceManager;
            this.data = cf.data;
        }
    }
    public void LoadConfigManager()
    {
        // If ToString yields the type name, this gives PropReward.json, appended to the inherited
        // Path.
        string filename = this.ToString();
        filename = filename.Replace("ReferenceManager", ".json");
        SqCoroutineExe.Execute(instance_.loadLocal<PropRewardReferenceManager>(Path + filename));
        Debug.Log("Loading Text " + filename);
    }
}
