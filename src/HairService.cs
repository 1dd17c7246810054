/// <summary>
/// 发型: 拥有, 试用, 每个角色现在的发型
/// </summary>
public interface HairService
{
	bool GetHairIsOwn(string hairId);
	void SetHairIsTry(bool isTry, string hairId);
	void SetCharaterHair(int characterId, string hairId);
	/// <summary>
	/// 得到这个发型 (奖励服务发 "h00_48" 这样的奖励时)
	/// </summary>
	void SetHairIsOwn(string hairId);

	/// <summary>
	/// 角色现在的发型, 角色键如 "c000" (c + 三位角色编号)
	/// </summary>
	Hair GetCharaterHair(string characterKey);
}
