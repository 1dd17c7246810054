/// <summary>
/// 账号类型
/// </summary>
public enum AccountType
{
    ANONYMOUS = 0, //匿名账号
    REGISTERED = 1,//注册账号
    SINA_WEIBO = 2,//新浪微博
    QQ = 3,
    QQ_WEIBO = 4,
    ND91 = 5,      //91账号
    WEIXIN = 6,    //微信
    IOS_GAMECENTER = 11,//苹果账号
    TYPE2 = 12,
    TYPE3 = 13,
    TYPE4 = 14,
    TYPE5 = 15,
    TYPE6 = 16,
    TYPE7 = 17,
    TYPE8 = 18,
    TYPE9 = 19,
    TYPE10 = 20,
}

/// <summary>
/// 广告渠道类型
/// </summary>
public enum AdsType
{
    /// <summary>
    /// 穿山甲
    /// </summary>
    CSJ = 1,
    /// <summary>
    /// 谷歌
    /// </summary>
    Google = 2,
    /// <summary>
    /// Mintegral
    /// </summary>
    Mintegral = 3,
    /// <summary>
    /// IronSource
    /// </summary>
    IronSource = 4,
    /// <summary>
    /// FaceBook
    /// </summary>
    FaceBook = 5,

}

/// <summary>
/// 兑换钻石奖励类型
/// </summary>
public enum DuiHuanRewardType
{
    /// <summary>
    /// 特等奖
    /// </summary>
    SpecialReward = 0,
    /// <summary>
    /// 大奖
    /// </summary>
    BigReward = 1,
    /// <summary>
    /// 3等奖
    /// </summary>
    NormalReward = 2,
    /// <summary>
    /// 小奖 保底小奖
    /// </summary>
    SmallReward = 3,
}
