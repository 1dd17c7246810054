/// <summary>
/// 神秘宝箱: 买下时随机开出一种道具, 下一局生效
/// </summary>
public class MyseriousBox
{
	public string desc;
}
