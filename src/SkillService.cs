/// <summary>
/// 技能描述: 宠物的在 PetGameData 表, 主角卡牌的在 PlayerDataProvider 的主角表
/// </summary>
public class SkillService
{
	public string GetNowPetSkillsDes(int petId)
	{
		return ServiceFactory.SharedFactory.GetPetDataService().GetPet(petId).skill;
	}

	//图鉴里显示的主角技能
	public string GetNowClicleCardSkillsDesInTujian(int characterId)
	{
		return PlayerDataProvider.getPlayers()[characterId]["skill"].ToString();
	}
}
