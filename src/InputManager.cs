/// <summary>
/// 操作输入: 手感 (灵敏度) 的数值, 设置一改马上生效
/// </summary>
public class InputManager
{
	public static float ShouGanValue { get; private set; }

	public static void SetShouGanValue(float value)
	{
		ShouGanValue = value;
	}
}
