/// <summary>
/// 服装: 每个角色的服装, 拥有, 试穿, 每个部位穿着哪一件
/// </summary>
public interface EquipmentService
{
	/// <summary>
	/// 角色的一套服装; 表里没有的服装返回 null
	/// </summary>
	Equipment GetEquipment(int equipmentId, int characterId);
	EquipmentPart GetEquipmentPartByCharacter(string equipmentPartId, int characterId);
	/// <summary>
	/// 角色的 index 部位穿上这一件
	/// </summary>
	void SetDefaultEquipmentPart(int index, string equipmentPartId, int characterId);
	void SetEquipmentPartToTry(bool isTry, string equipmentPartId, int characterId);
	/// <summary>
	/// 脱下试穿的一件: 没有拥有又还穿着时, 那个部位换回默认服装的第 defaultvalue 件
	/// </summary>
	void TuoXiaTryCloth(EquipmentPart equipmentPart, int defaultvalue);
	/// <summary>
	/// 得到这一件 (奖励服务发 "e16_0" 这样的奖励时)
	/// </summary>
	void SetEquipmentPartIsOwn(string equipmentPartId, int characterId);
	/// <summary>
	/// 角色穿着的各件的分数加成之和
	/// </summary>
	float GetEquipmentScoreMultiplier(int characterId);

	/// <summary>
	/// 默认角色现在穿着的每个部位
	/// </summary>
	System.Collections.Generic.List<EquipmentPart> GetDefaultEquipmentParts();
}
