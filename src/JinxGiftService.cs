/// <summary>
/// 礼包: 内容见 JinxGiftServiceImpl 的 gift1-3 / count1-3
/// </summary>
public interface JinxGiftService
{
	/// <summary>
	/// 记下礼包已购买
	/// </summary>
	void setPurchase(bool isPurchase);
}
