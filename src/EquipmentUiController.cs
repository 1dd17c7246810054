/// <summary>
/// 服装界面: 删除待购买部件的通知里, 部件序号的参数名
/// </summary>
public class EquipmentUiController
{
	public const string PRE_DELETE_PART_INDEX_KEY = "PRE_DELETE_PART_INDEX";
}
