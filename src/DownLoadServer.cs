using System.IO;
using UnityEngine;

/// <summary>
/// 下载的资源: 登录时 DownLoadTxtFile 把表格下载到 DOWNLOAD_FOLDER, 这里读出来;
/// 还没下载过的表格读包里自带的 (Resources)
/// </summary>
public class DownLoadServer
{
	public static string DOWNLOAD_FOLDER
	{
		get { return System.IO.Path.Combine(Application.persistentDataPath, "DownLoad"); }
	}

	//读表格, isTxt 时文件名加 .txt
	public string Load(string fileName, bool isTxt)
	{
		string path = System.IO.Path.Combine(DOWNLOAD_FOLDER, isTxt ? fileName + ".txt" : fileName);
		if (File.Exists(path))
		{
			return File.ReadAllText(path);
		}
		return Resources.Load<TextAsset>(fileName).text;
	}

	//读下载的图片, 没有下载过时为 null
	public Texture LoadImages(string imageName)
	{
		if (string.IsNullOrEmpty(imageName) || !File.Exists(System.IO.Path.Combine(DOWNLOAD_FOLDER, imageName)))
		{
			return null;
		}
		Texture2D img = new Texture2D(2, 2);
		img.name = imageName;
		return img;
	}
}
