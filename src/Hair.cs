/// <summary>
/// 发型: 编号和它的模型 (Resources 路径)
/// </summary>
public class Hair
{
	public string hairId;
	public string hairModelName;
}
