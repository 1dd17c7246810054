using UnityEngine;

/// <summary>
/// Player settings kept on the device; HaveSetLocLvJingData tells whether preview data was ever
/// saved, so it can differ from a stored default.
/// </summary>
public interface GameDataLocal
{
    /// <summary>
    /// 获取关卡界面是否显示 旅行面板
    /// </summary>
    bool GetNeedShowLvJing();
    /// <summary>
    /// 设置关卡界面是否显示 旅行面板
    /// </summary>
    void SetNeedShowLvJing(bool isShowLvJing);
    /// <summary>
    /// 是否有设置过本地古镇场景的预览数据
    /// </summary>
    bool HaveSetLocLvJingData();
    /// <summary>
    /// 设置当前使用的语言名or_key 
    /// </summary>
    void SetPlayerLanguage(string NameOrKey);
    /// <summary>
    /// 获取当前使用的语言
    /// </summary>
    SystemLanguage GetPlayerLanguage();

}
