using System.Collections.Generic;

/// <summary>
/// 一套服装: 它的各件 (按部位排)
/// </summary>
public class Equipment
{
	public List<EquipmentPart> partsList = new List<EquipmentPart>();
}
