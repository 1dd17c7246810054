/*
 * A lazily created singleton that loads a scene by name, or reloads the active scene when given
 * null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 场景加载: 换语言后重新加载场景, 文字才会换成新语言
/// </summary>
public class MgrLoadScene
{
	private static MgrLoadScene _instance;

	public static MgrLoadScene instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MgrLoadScene();
			}
			return _instance;
		}
	}

	/// <summary>
	/// 加载场景, null 时重新加载当前场景
	/// </summary>
	public void GoLoadScene(string sceneName)
	{
		if (sceneName == null)
		{
			sceneName = SceneManager.GetActiveScene().name;
		}
		Debug.Log("MgrLoadScene: loading " + sceneName);
		// LoadScene uses single mode, so the objects of the current scene are replaced by those of
		// the loaded one.
		SceneManager.LoadScene(sceneName);
	}
}
