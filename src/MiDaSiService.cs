/*
 * Reads two string settings from a JSON resource. The resource is parsed on first access and kept
 * in a static field for the rest of the run.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 表格服务器地址, 来自 Resources/MiDaSiSettings.json
/// </summary>
public class MiDaSiService
{
	private static JsonData settings;

	private static JsonData Settings
	{
		get
		{
			if (settings == null)
			{
				settings = JsonMapper.ToObject(Resources.Load<TextAsset>("MiDaSiSettings").text);
			}
			return settings;
		}
	}

	public static string HTTP_IP
	{
		// A missing key or a non-string value makes this cast throw.
		get { return (string)Settings["HTTP_IP"]; }
	}

	public static string HTTP_Folder
	{
		get { return (string)Settings["HTTP_Folder"]; }
	}
}
