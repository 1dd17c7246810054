using System.Collections.Generic;

/// <summary>
/// 界面之间共用的选择状态
/// </summary>
public class GeneralControler
{
	//宠物页上次选的宠物, -1 没有选过
	public static int lastSelectPetID = -1;
	//进化时选作材料的卡牌
	public static List<SelectCard> selectCards = new List<SelectCard>();
}
