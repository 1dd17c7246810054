/*
 * Swaps the material on named child renderers of a character model, loading the material by name
 * from Resources/Materials.
 */
using UnityEngine;

/// <summary>
/// 角色模型的节点: 皮肤 (skin) 和眼睛 (eyes) 的材质在 Resources/Materials/ 下
/// </summary>
public static class ModelNodeAttrs
{
	public static void changeCharacterSkin(GameObject model, string skinName)
	{
		SetNodeMaterial(model, "skin", skinName);
	}

	public static void changeCharacterEyeBrow(GameObject model, string eyeName)
	{
		SetNodeMaterial(model, "eyes", eyeName);
	}

	static void SetNodeMaterial(GameObject model, string nodeName, string materialName)
	{
		// Inactive children are included, and every renderer with that name is changed, not just
		// the first. An unknown material name loads null, and null is what gets assigned.
		foreach (Renderer node in model.GetComponentsInChildren<Renderer>(true))
		{
			if (node.gameObject.name == nodeName)
			{
				node.material = Resources.Load<Material>("Materials/" + materialName);
			}
		}
	}
}
