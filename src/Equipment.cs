using System.Collections.Generic;

/// <summary>
/// 一套服装: 服装编号和它的各件 (按部位排)
/// </summary>
public class Equipment
{
	public int equipmentId;
	public List<EquipmentPart> partsList = new List<EquipmentPart>();
}
