/*
 * On Start, moves this object to ChineseCorrentPos when the player language is Chinese; otherwise
 * it keeps its scene position.
 */
using UnityEngine;

/// <summary>
/// 中文时控件放在另一个位置 (中文字长度不同)
/// </summary>
public class JinxLocalizationUIShow : MonoBehaviour
{
	public Vector3 ChineseCorrentPos;

	void Start()
	{
		if (GameDataLocalImpl.SharedGameDataLocal().GetPlayerLanguage() == SystemLanguage.Chinese)
		{
			transform.localPosition = ChineseCorrentPos;
		}
	}
}
