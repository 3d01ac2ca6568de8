using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the table managers: holds the rows of one table, filled from its JSON file's "data",
/// and looks them up by 1-based id (row n has id n).
/// </summary>
public class ConfigManager<T> : ConfigBase where T : class
{
    public List<T> data;

    /// <summary>
    /// 配置表所在目录
    /// </summary>
    public string Path
    {
        get { return Application.streamingAssetsPath + "/"; }
    }

    protected static U ToObject<U>(byte[] buffer) where U : ConfigBase
    {
        return ConfigOperator.ToObject<U>(buffer);
    }

    /// <summary>
    /// Null for an id outside the table, or while the table is not loaded yet.
    /// </summary>
    public T GetReference(int id)
    {
        if (data == null || id < 1 || id > data.Count)
        {
            return null;
        }
        return data[id - 1];
    }

    public int Count()
    {
        return data == null ? 0 : data.Count;
    }

    public List<T> GetReferenceList()
    {
        return data;
    }
}
