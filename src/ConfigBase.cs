/*
 * Marker base class for config types, plus a helper that turns a UTF-8 JSON byte buffer into such
 * a type with LitJson. LoadConfigManager passes the loadLocal coroutine to SqCoroutineExe.Execute.
 * That coroutine waits on a WWW request for the path and only logs the downloaded text.
 */
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Text;
using System.Collections;

using UnityEngine;
using LitJson;


public class ConfigBase
{
}

public class ConfigOperator 
{
    public ConfigOperator()
    { }

    //加载本地配置  
    IEnumerator loadLocal<T>(string path) where T : ConfigBase
    {
        WWW www = new WWW(path);
        /*等待web请求
         当操作完成后，将执行其余的行，
         所以，什么都不用做更多...
        */
        yield return www;
        if (www != null)
        {

            Debug.Log("data == " + www.data);

        }


    }

    internal static T ToObject<T>(byte[] buffer) where T : ConfigBase
    {
        // A null or empty buffer returns null and never reaches the JSON parser.
        if (buffer != null && buffer.Length > 0)
        {
            string json = System.Text.Encoding.UTF8.GetString(buffer);
            return JsonMapper.ToObject<T>(json);
        }
        return null;
    }


    public void LoadConfigManager<T>(string path) where T : ConfigBase
    {
        SqCoroutineExe.Execute(loadLocal<T>(path));

    }

   

}
