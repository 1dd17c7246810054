/*
 * Fills two detail pages, one for a player character and one for a pet, from notifications: child
 * 0 of this object is the character page and child 1 the pet page. Start subscribes to the
 * character show and hide notifications and the pet show notification. Each show handler parses an
 * ID from the notification data, activates its page and writes name, score, model, stars or grade
 * icons, frame, skills and description into fixed child slots. Character fields come from the JSON
 * returned by PlayerDataProvider, pet fields from the pet data service, and scores and skill text
 * from the game data and skill services. The model, star and frame helpers replace what an earlier
 * showing left in the same objects.
 */
using UnityEngine;
using LitJson;

public class BookPageController : MonoBehaviour
{
    public BookPageController()
    {
    }

    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_PLAYER_BOOK_ACTIVE_SHOW);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_PLAYER_BOOK_ACTIVE_HIDE);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_PET_BOOK_ACTIVE_SHOW);
    }

    private void RefreshPlayerBookInformation(int characterID)
    {
        // Slots are fixed by child order: 0 name, 1 score, 2 model holder, 3 skill label, 4 star
        // row, 5 frame parts, 6 description. Reordering the hierarchy breaks every GetChild below.
        Transform IntroPage = this.transform.GetChild(0).GetChild(0);

        JsonData PlayerInformation = PlayerDataProvider.getPlayers();
        // The top star count drives the top level, the score, the star row and the frame colour,
        // so it is parsed once here. int.Parse throws if the field is not an integer.
        int topStar = int.Parse(PlayerInformation[characterID]["topStar"].ToString());
        //准备属性数值
        //名字
        IntroPage.GetChild(0).GetComponent<UILabel>().text = PlayerInformation[characterID]["name"].ToString();
        //分数
        int topLevel = ServiceFactory.SharedFactory.GetGameDataService().GetTopLevelForStar(topStar);
        // The score is the multiplier at the highest level reachable for the top star count. It is
        // shown with one decimal, so 12.34 becomes "12.3".
        float ability = ServiceFactory.SharedFactory.GetGameDataService().GetCardScoreMultiplier(topStar, topLevel, characterID);
        IntroPage.GetChild(1).GetComponent<UILabel>().text = ability.ToString("f1");
        //英雄模型
        string modelName = PlayerInformation[characterID]["3dmodel"].ToString();
        // RefreshMod removes the previous model in the slot before it instantiates this
        // character's model.
        RefreshMod(characterID, modelName, IntroPage.GetChild(2));
        //刷新星级
        RefreshStar(topStar, IntroPage.GetChild(4));
        //刷新外框
        RefreshFrame(topStar, IntroPage.GetChild(5));
        //被动技能
        IntroPage.GetChild(3).GetComponent<UILabel>().text = string.Empty;
        // The skill text goes into the slot's third child, laid out from the top left, and the
        // slot's own label is cleared above.
        IntroPage.GetChild(3).GetChild(2).GetComponent<UILabel>().pivot = UIWidget.Pivot.TopLeft;
        IntroPage.GetChild(3).GetChild(2).GetComponent<UILabel>().alignment = NGUIText.Alignment.Left;
        IntroPage.GetChild(3).GetChild(2).GetComponent<UILabel>().text = ServiceFactory.SharedFactory.GetSkillService().GetNowClicleCardSkillsDesInTujian(characterID);
        //描述
        IntroPage.GetChild(6).GetComponent<UILabel>().text = PlayerInformation[characterID]["desc"].ToString();
    }
    private void PlayerBookActiveShow(Notification notif)
    {
        // The ID arrives as notification data and is parsed from its string form, so a non-numeric
        // value throws FormatException.
        int characterID = int.Parse(notif.data["characterID"].ToString());
        // The page is switched on before it is filled, and it stays on until the hide
        // notification.
        this.transform.GetChild(0).gameObject.SetActive(true);
        RefreshPlayerBookInformation(characterID);
    }
    private void PlayerBookActiveHide()
    {
        this.transform.GetChild(0).gameObject.SetActive(false);
    }
    private void PlayerPetBookActiveHide()
    {
        this.transform.GetChild(1).gameObject.SetActive(false);
    }
    //刷新星星
    private void RefreshStar(int topStar/*主角星星的数量*/, Transform starPanel)
    {
        // Returning when the count already matches keeps the existing stars. This also returns at
        // once for zero stars on an empty row.
        if (starPanel.transform.childCount == topStar)
            return;//星级未改变，无需刷新

        float starGap = 0;
        // Stars sit 24 units apart with no gap. Changing starWidth or starGap shifts every star
        // through the centring math below.
        float starWidth = 24;
        //清理上一张主角的星星
        if (starPanel.childCount > 0)
        {
            // Destroy takes effect only after the current frame, so childCount stays constant
            // during this loop and every old star is reached.
            for (int j = 0; j < starPanel.childCount; j++)
            {
                GameObject _oldStar = starPanel.GetChild(j).gameObject;
                Destroy(_oldStar);
            }
            // DetachChildren empties the row at once, so the new stars become children 0 onward
            // and the next count check sees only them.
            starPanel.DetachChildren();
        }

        GameObject[] star = new GameObject[topStar];
        // starEdge is the left edge of a row centred on zero. For 2 stars it is -24, which gives
        // centres -12 and 12.
        float starEdge = 0 - ((topStar * starWidth) + (topStar - 1) * starGap) / 2;
        for (int i = 0; i < topStar; i++)
        {
            star[i] = (GameObject)Object.Instantiate(Resources.Load("UI/Player/star_Player"));
            star[i].name = "star" + i;
            // The sum starPosition + _edge is the star centre: with 3 stars this gives -24, 0 and
            // 24, because starPosition is counted twice.
            float starPosition = (starWidth / 2) * (i + 1) + (starGap * i) / 2;
            float _edge = starEdge + starPosition - starWidth / 2;
            star[i].transform.parent = starPanel;
            star[i].transform.localPosition = new Vector3(starPosition + _edge, 0, 0);
            star[i].transform.localScale = Vector3.one;
        }
    }
    //刷新主角模型
    private void RefreshMod(int characterId, string modName, Transform modPanel)
    {
        // Only the first child is removed, so the slot holds one model at a time. Detaching lets
        // GetChild see the new background.
        if (modPanel.childCount != 0)
        {
            Object.Destroy(modPanel.GetChild(0).gameObject);
            modPanel.DetachChildren();
        }
        GameObject _uiBg = (GameObject)Object.Instantiate(Resources.Load("UI/Homepage/"+modName));
        _uiBg.transform.parent = modPanel;
        _uiBg.transform.localPosition = Vector3.zero;
        _uiBg.transform.localScale = Vector3.one;
        // Only character 25 has its background moved to z -1400 after the zero reset.
        if (characterId == 25)
        {
            _uiBg.transform.localPosition = new Vector3(_uiBg.transform.localPosition.x, _uiBg.transform.localPosition.y, -1400);
        }

        // The prefab path is built from the ID. Children 0 and 2 are switched off before the model
        // goes under the background's first child.
        GameObject _character = (GameObject)Object.Instantiate(Resources.Load("PrimitiveObjects/InGameCharacters/character" + characterId));
        _character.transform.GetChild(0).gameObject.SetActive(false);
        _character.transform.GetChild(2).gameObject.SetActive(false);
        _character.transform.parent = _uiBg.transform.GetChild(0);
        _character.transform.localPosition = Vector3.zero;
        _character.transform.localEulerAngles = Vector3.zero;
        _character.transform.localScale = Vector3.one;
        // Moves one nested part to layer 8. This path depends on the prefab's hierarchy.
        _character.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(1).gameObject.layer = 8;
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_ON_IDLE);

    }
    //刷新外框
    private void RefreshFrame(int topStar, Transform framePanel)
    {
        // Star counts 2 to 5 map to a colour suffix. Any other count only logs and leaves the
        // suffix null, yet the sprite names below are still assigned.
        string topLevelFrame = null;//最高品质
        if (topStar == 2) { topLevelFrame = "bai"; }
        else if (topStar == 3) { topLevelFrame = "lv"; }
        else if (topStar == 4) { topLevelFrame = "lan"; }
        else if (topStar == 5) { topLevelFrame = "zi"; }
        else { Debug.Log("Card quality error"); }

        // Roles follow the child index: 0-3 short corners, 4-7 long corners, 8-9 star corners, 10
        // and 13 upper corners, 11 and 12 lower corners. Children from 14 on are left unchanged.
        for (int i = 0; i < framePanel.childCount; i++)//循环每个部件，刷新所有的部件
        {
            if (i < 4)//长10的光角
            { framePanel.GetChild(i).GetComponent<UISprite>().spriteName = "juese_biankuang_guangjiao_" + topLevelFrame + "se"; }
            if (i >= 4 && i < 8)//更长的光角
            { framePanel.GetChild(i).GetComponent<UISprite>().spriteName = "juese_biankuang_heng_" + topLevelFrame + "se"; }
            if (i == 8 || i == 9)//两个星角
            { framePanel.GetChild(i).GetComponent<UISprite>().spriteName = "juesekuang_xin_" + topLevelFrame; }
            if (i == 10 || i == 13)//上两角
            { framePanel.GetChild(i).GetComponent<UISprite>().spriteName = "juesekuang_xin1_" + topLevelFrame; }
            if (i == 11 || i == 12)//下两角
            { framePanel.GetChild(i).GetComponent<UISprite>().spriteName = "juesekuang_xin2_" + topLevelFrame; }
        }
        // This runs after the loop, so for 4 or 5 stars children 0 and 1 end with the lit variant
        // instead of the plain corner.
        if (topStar == 4 || topStar == 5)//刷新有光效的卡片品质的光效
        {
            framePanel.GetChild(0).GetComponent<UISprite>().spriteName = "juese_biankuang_youxia_" + topLevelFrame + "se";
            framePanel.GetChild(1).GetComponent<UISprite>().spriteName = "juese_biankuang_youxia_" + topLevelFrame + "se";
        }
    }

    public void PetBookActiveShow(Notification notif)
    {
        int PetID = int.Parse(notif.data["PetID"].ToString());
        // The pet page's first child holds the slots: 0 name, 1 score, 2 model holder, 3 skills, 4
        // grade icon, 5 base plate, 6 description.
        Transform makingPage = this.transform.GetChild(1);
        makingPage.gameObject.SetActive(true);
        makingPage = makingPage.GetChild(0);//检索到了页面

        Pet _pet = ServiceFactory.SharedFactory.GetPetDataService().GetPet(PetID);

        makingPage.GetChild(0).GetComponent<UILabel>().text = _pet.name;
        // The score uses the highest level for the pet's quality and is printed with one decimal,
        // like the character score.
        int topLevel = ServiceFactory.SharedFactory.GetGameDataService().GetPetTopLevelForQuality(_pet.quality);
        float ability = ServiceFactory.SharedFactory.GetGameDataService().GetPetScoreMultiplier(_pet.quality, topLevel);
        makingPage.GetChild(1).GetComponent<UILabel>().text = ability.ToString("f1");

        makingPage.GetChild(1).GetChild(0).GetChild(0).GetComponent<UILabel>().text = string.Empty;

        // Drops the previous pet's background and model before building new ones, the same way
        // RefreshMod does for characters.
        if (makingPage.GetChild(2).childCount != 0)
        {
            Object.Destroy(makingPage.GetChild(2).GetChild(0).gameObject);
            makingPage.GetChild(2).DetachChildren();
        }
        GameObject _uiBg = (GameObject)Object.Instantiate(Resources.Load("UI/Pet/PetFront" + _pet.id));
        _uiBg.transform.parent = makingPage.GetChild(2);
        _uiBg.transform.localScale = Vector3.one;
        _uiBg.transform.localPosition = Vector3.zero;
        GameObject petModel = (GameObject)Object.Instantiate(Resources.Load("pets/" + _pet.model));
        petModel.transform.parent = _uiBg.transform.GetChild(0);
        petModel.transform.localScale = Vector3.one;
        petModel.transform.localPosition = Vector3.zero;
        petModel.transform.localEulerAngles = Vector3.zero;
        petModel.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.layer = 8;
        petModel.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(1).gameObject.layer = 8;
        //宠物品质
        int petQuality = _pet.quality;
        // Quality 1 to 4 maps to C, B, A and S. Any other value keeps the default A, so quality 0
        // shows the A icons.
        string starType = "A";
        if (petQuality == 1)
        {
            starType = "C";
        }
        else if (petQuality == 2)
        {
            starType = "B";
        }
        else if (petQuality == 3)
        {
            starType = "A";
        }
        else if (petQuality == 4)
        {
            starType = "S";
        }
        //星级图标更新
        makingPage.GetChild(4).GetComponent<UISprite>().spriteName = "chongwutujian_" + starType;
        //底板图标更新
        makingPage.GetChild(5).GetChild(2).GetComponent<UISprite>().spriteName = "chongwutujian_mutai_" + starType;
        //描述文本更新
        makingPage.GetChild(6).GetComponent<UILabel>().text = _pet.desc;

        // Skill text is looked up by pet ID and written last, into the skill slot's third child.
        string skillDescription = ServiceFactory.SharedFactory.GetSkillService().GetNowPetSkillsDes(_pet.id);
        makingPage.GetChild(3).GetChild(2).GetComponent<UILabel>().text = skillDescription;
    }
    private void PetBookActiveHide()
    {
        this.transform.GetChild(1).gameObject.SetActive(false);
    }
}
