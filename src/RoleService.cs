/// <summary>
/// 角色与特惠礼包
/// </summary>
public interface RoleService
{
	/// <summary>
	/// 当前使用的角色
	/// </summary>
	Character GetDefaultCharacter();
	/// <summary>
	/// 特惠礼包 (JinxMarketSaleData) 是否已买
	/// </summary>
	bool GetMarketSaleisOwn(string saleId);
	void SetMarketSaleisOwn(string saleId, bool isOwn);
}
