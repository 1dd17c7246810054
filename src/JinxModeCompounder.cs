/*
 * A shared single instance that reskins a character model by giving renderers named after a part
 * slot a material loaded from Resources/Equipment.
 */
using UnityEngine;

/// <summary>
/// 角色模型换装: 模型里第 partIndex 个部位节点 (part0-part4) 换成部件的材质 (Resources/Equipment/部件编号)
/// </summary>
public class JinxModeCompounder
{
	private static JinxModeCompounder _sharedModeCompounder;

	public static JinxModeCompounder sharedModeCompounder()
	{
		if (_sharedModeCompounder == null)
		{
			_sharedModeCompounder = new JinxModeCompounder();
		}
		return _sharedModeCompounder;
	}

	/// <summary>
	/// isAnimated: 部件跟着身体的动画 (界面里的模型都在动, 材质换了就跟着动)
	/// </summary>
	public void ChangeTargetEquiptPart(GameObject model, int characterId, int partIndex, string partId, bool isAnimated)
	{
		// The search includes inactive children and does not stop at the first hit, so every
		// renderer named "part" + partIndex, for example "part2", gets the same material.
		foreach (Renderer part in model.GetComponentsInChildren<Renderer>(true))
		{
			if (part.gameObject.name == "part" + partIndex)
			{
				part.material = Resources.Load<Material>("Equipment/" + partId);
			}
		}
		Debug.Log("JinxModeCompounder: character " + characterId + " part " + partIndex + " is " + partId);
	}
}
