/// <summary>
/// 服装的一件: 编号 "e21_0" (e + 服装编号 + _ + 部位), 属于哪个角色, 是否拥有, 是否在试穿
/// </summary>
public class EquipmentPart
{
	public string equipmentPartId;
	public int characterId;
	public bool isOwn;
	public bool isTry;
}
