/*
 * Reads and writes small data files under Application.persistentDataPath: text files encrypted
 * line by line, an XML table of resource paths and versions, and text assets from Resources.
 * Writes pass each line through CryptoAsset.EncryptString and reads pass each line through
 * DecryptString, so LoadFile reads the files CreateFile produces. CreateXML and LoadXML share a
 * flat attribute layout on one ResPath element.
 */
using System.Collections;
using System.IO;
using System;
using System.Xml;
using System.Collections.Generic;

public class LoadTextInMobile {
	//读文本资
	/// <summary>
	///  创建文件
	/// </summary>
	/// <param name="filename">File name.</param>
	/// <param name="text">Text.</param>
	public static void CreateFile(string filename,string[] text)
	{
		
		//先删除原先文件
		DeleteFile(filename);
		//写入新文件
		for(int i= 0;i< text.Length;i++)
		{
				// The old file is deleted first and then each array element is appended as its own
				// encrypted line, so the file ends up holding exactly this array.
				CreateFile(UnityEngine.Application.persistentDataPath,filename,text[i]);
		}
	}
	public static void CreateFile(string path ,string filename , string  info)
	{
		StreamWriter sr;
		FileInfo t = new FileInfo(path+"//"+ filename);
		// The file is created if absent and appended to otherwise; each call opens and closes it
		// once.
		if(!t.Exists)
		{
			sr = t.CreateText();
		}
		else
		{
			sr = t.AppendText();
		}
		if(null!=sr)
		{
			// Each info string is encrypted as a whole and written as one line, which LoadFile
			// decrypts line by line.
			sr.WriteLine(CryptoAsset.EncryptString("KEY_HERE",info));

			sr.Close();
			sr.Dispose();

		}
	}
	
	/// <summary>
	/// 读取文件，有每行的存储
	/// </summary>
	/// <param name="filename">File name.</param>
	public static ArrayList LoadFile(string filename)
	{
		FileInfo t = new FileInfo(UnityEngine.Application.persistentDataPath+"//"+filename);
		// Returns null both when the file is missing and when opening it fails, so callers cannot
		// tell the two cases apart.
		if(!t.Exists)
		{
			return null;
		}

		StreamReader  sr ;
		try{
			sr = File.OpenText(UnityEngine.Application.persistentDataPath+"//"+filename);
		}catch(Exception)
		{
			UnityEngine.Debug.Log("Open File_Errors");
			return null;
		}
		System.String line;
		ArrayList arrlist = new ArrayList();
		while((line= sr.ReadLine())!=null)
		{
			arrlist.Add(CryptoAsset.DecryptString("KEY_HERE",line));
		}
		sr.Close();
		sr.Dispose();
		return arrlist;
	}

	// 读取文件里面包含的所有文本
	public static ArrayList LoadFileByPath(string path){
		
		// The path is relative to a Resources folder and has no extension; the lines are returned
		// unencrypted.
		UnityEngine.TextAsset txt = UnityEngine.Resources.Load (path, typeof(UnityEngine.TextAsset)) as UnityEngine.TextAsset;
		ByteReader reader = new ByteReader (txt.bytes);
		string context;
		ArrayList arrlist = new ArrayList();
		while((context = reader.ReadLine())!=null){
			arrlist.Add (context);
		}
		return arrlist;
	}

	/// <summary>
	/// 删除文件
	/// </summary>
	/// <param name="Filename">Filename.</param>
	public static void DeleteFile(string Filename)
	{
		File.Delete(UnityEngine.Application.persistentDataPath + "//" + Filename);	
	}
	
	
	/// <summary>
	/// 创建XML文件
	/// </summary>
	/// <param name="filename">File name.</param>
	public static void CreateXML(string filename,Dictionary<string,int> files)
	{
		XmlDocument xmldoc = new XmlDocument();
		XmlDeclaration header = xmldoc.CreateXmlDeclaration("1.0","unicode", null);
		xmldoc.AppendChild(header);
		
		
		XmlElement root = xmldoc.CreateElement(string.Empty, "UpdateFile", string.Empty);
		xmldoc.AppendChild(root);
		
		XmlElement ResElement = xmldoc.CreateElement(string.Empty, "ResPath", string.Empty);
		// Example: {"a.png":3,"b.txt":5} gives ResSize="2" path0="a.png" version0="3"
		// path1="b.txt" version1="5", numbered in dictionary enumeration order.
		ResElement.SetAttribute("ResSize",files.Count.ToString());
		
		
		int index = 0;
		foreach(KeyValuePair<string,int> file in files){
			ResElement.SetAttribute("path"+index.ToString(),file.Key);
			ResElement.SetAttribute("version"+index.ToString(),file.Value.ToString());
			index ++;
		}

		root.AppendChild(ResElement);
		
		xmldoc.Save(UnityEngine.Application.persistentDataPath +"//"+ filename);
	}
	
	
	
	/// <summary>
	/// 读取XML文件
	/// </summary>
	/// <param name="filename">File name.</param>
	public static Dictionary<string,int> LoadXML(string filename)
	{
		if(!File.Exists( UnityEngine.Application.persistentDataPath +"//"+ filename))
		{
			return null;
		}
		Dictionary<string,int> fileVersions = new Dictionary<string, int>();
		XmlDocument xmldoc = new XmlDocument();
		// With no resolver, the loader does not fetch external resources that the file refers to.
		xmldoc.XmlResolver = null;
		xmldoc.Load(UnityEngine.Application.persistentDataPath +"//"+ filename);
		XmlNode resPathNode = xmldoc.SelectSingleNode("UpdateFile").SelectSingleNode("ResPath");
		// ResSize sets how many path/version pairs are read; a missing attribute or a non-numeric
		// value throws.
		int resLength = int.Parse(resPathNode.Attributes["ResSize"].Value);
		for(int i =0 ;i< resLength ;i++)
		{
			string path = (resPathNode.Attributes["path"+i.ToString()].Value);
			int version =int.Parse ( resPathNode.Attributes["version"+i.ToString()].Value);
			// If a path appears twice, the later version overwrites the earlier one.
			fileVersions[path] = version;
		}			
		
		return fileVersions;
	}
}
