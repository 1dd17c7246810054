/// <summary>
/// 角色表的一行: 角色模型的预制体 (Resources 路径)
/// </summary>
public class JinxCharacterData
{
	public string characterPrefabName;
}
