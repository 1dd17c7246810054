/// <summary>
/// 新手引导: 当前引导 (没有时为 -1) 与步骤, 已出现过 (封锁) 的引导
/// </summary>
public interface NewbieGuideService
{
	/// <summary>
	/// 当前引导ID, 没有引导时 -1
	/// </summary>
	int GetGuideIndex();
	/// <summary>
	/// 当前引导走到第几步 (对话点了几次)
	/// </summary>
	int GetGuideStep();
	/// <summary>
	/// 开始一个引导, 从第 0 步开始
	/// </summary>
	void SetGuideIndex(int guideIndex);
	/// <summary>
	/// 玩家输入: 点击让对话走一步; 滑动 (或不需许可的 "DoNotPremisson") 完成当前引导
	/// </summary>
	void InputEvent(string eventName, InputType inputType);
	/// <summary>
	/// 封锁引导, 以后不再出现; 是当前引导时引导结束
	/// </summary>
	void BanGuideOccurrence(int guideIndex);
	/// <summary>
	/// 引导是否已出现过 (已封锁)
	/// </summary>
	bool IsGuideOccured(int guideIndex);
	/// <summary>
	/// 解除封锁, 让引导再出现; 0 为整个新手引导 (全部解除)
	/// </summary>
	void activateGuideOccurrence(int guideIndex);
	/// <summary>
	/// 巨怪教程完成过一次, 以后不再强制 (不停下玩家, 不再教学)
	/// </summary>
	bool GetNoQiangzhiHugeGuide();
	/// <summary>
	/// 飞怪和飞檐走壁教程完成过一次, 以后不再强制
	/// </summary>
	bool GetNoQiangzhiFMFYZBGuide();
}
