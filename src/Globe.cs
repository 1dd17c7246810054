/// <summary>
/// 全局数值 (FishArrange 在 Awake 中记录屏幕宽度)
/// </summary>
public class Globe
{
	public static float screenWorldWidth;
}
