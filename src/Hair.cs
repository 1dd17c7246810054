/// <summary>
/// 发型: 它的模型 (Resources 路径)
/// </summary>
public class Hair
{
	public string hairModelName;
}
