/// <summary>
/// 手感 (操作灵敏度) 档位
/// </summary>
public enum ShouGanLevel
{
    /// <summary>
    /// 低
    /// </summary>
    Low = 0,
    /// <summary>
    /// 中
    /// </summary>
    Middle = 1,
    /// <summary>
    /// 高
    /// </summary>
    High = 2,
}
