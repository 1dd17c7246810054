/// <summary>
/// 奖励界面关闭时的回调
/// </summary>
public delegate void RewardPopDelegate();
