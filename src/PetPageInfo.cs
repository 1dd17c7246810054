/*
 * Runs the detail panel for the currently selected pet. RefreshPetInformation reads the default
 * pet, the equipped pet and the game tables from ServiceFactory services, then rebuilds labels,
 * sprites, button visibility and the 3D preview by fixed child indices. PetUpdate, BuyLockPet,
 * BuyOnLockPet and the two Use methods spend coins or diamonds through the user info service and
 * change pet data. They post refresh notifications for the rest of the UI, and then either redraw
 * directly or post UI_PET_REFRESH_INFO. MyButton.isFreeze is a shared static that both Use methods
 * set and a coroutine clears one second later. Most methods depend on the prefab's child order
 * staying fixed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PetPageInfo : MonoBehaviour
{
    /// <summary>
    /// Local positions for the equip button (onPet) and the equipped marker (pushLock). The
    /// max-level pair sits about 80 to 84 units further right than the common pair.
    /// RefreshPetInformation picks one pair by comparing the pet's level with its quality's top
    /// level.
    /// </summary>
    private Vector3 maxLevelEquipButton = new Vector3(-195.5304f, -370.77f, -100f);
    private Vector3 commonEquipButton = new Vector3(-275.3814f, -370.77f, -100f);
    private Vector3 maxLevelEquiped = new Vector3(-111.3788f, -352.6021f, 0f);
    private Vector3 commonEquiped = new Vector3(-195.5304f, -352.6021f, 0f);
    // Use this for initialization
    void Start()
    {
        // Registers this component as an observer of both outcomes of a diamond payment for a pet
        // upgrade. The matching handlers here are PetUpgradeDiamondPaySuccess and
        // PetUpgradeDiamondPayFail.
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_PET_UPGRADE_DIAMINDE_PAY_SUCCESS);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_PET_UPGRADE_DIAMINDE_PAY_FAIL);
    }

    void Awake()
    {
        // Child 14 hosts two particle prefabs. Each is created only when no child of that name
        // exists, so a second Awake on the same hierarchy does not stack copies. Setting go.name
        // is what lets the Find check match next time.
        if (transform.GetChild(14).Find("buyPetIconContioner") == null)
        {
            GameObject go = (GameObject)Instantiate(Resources.Load("particles/buyPetIconContioner"));
            go.name = "buyPetIconContioner";
            go.transform.parent = transform.GetChild(14);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(-62f, 22f, 0f);
        }
        if (transform.GetChild(14).Find("chongwutubiaolizi") == null)
        {
            GameObject go = (GameObject)Instantiate(Resources.Load("particles/chongwutubiaolizi"));
            go.name = "chongwutubiaolizi";
            go.transform.parent = transform.GetChild(14);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
        }
		// Unity runs Awake before Start, so the refresh-info observer is in place before the
		// payment observers.
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.UI_PET_REFRESH_INFO);
    }
	
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
        }
    }
    /// <summary>
    /// Spawns an effect under child 0, the score-multiplier area, and destroys it after two
    /// seconds. Started together with OpenLevelUpTexiao after each upgrade.
    /// </summary>
    private IEnumerator OpenTexiao()
    {

        GameObject texiao = (GameObject)Instantiate(Resources.Load("particles/fengshujiacheng_yuanguang"));
        texiao.transform.parent = transform.GetChild(0).transform;
        texiao.transform.localScale = Vector3.one;
        texiao.transform.localPosition = new Vector3(0f, -34.39327f, -370f);
        yield return new WaitForSeconds(2.0f);
        Destroy(texiao);
    }
    /// <summary>
    /// Rebuilds the whole panel from the default pet. Visibility is reset first, then set by
    /// ownership, then overridden by the max-level check. The 3D model is rebuilt only when the pet
    /// shown changes.
    /// </summary>
    public void RefreshPetInformation()
    {
		Pet pet=ServiceFactory.SharedFactory.GetPetDataService().GetDefaultPet();
        Pet usedpet = ServiceFactory.SharedFactory.GetPetDataService().GetUsedPet();
        // The multiplier is shown with one decimal, so 2 becomes "2.0" and 1.5 stays "1.5".
        float petScoreMultiplier = ServiceFactory.SharedFactory.GetGameDataService().GetPetScoreMultiplier(pet.quality, pet.level);
        transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = petScoreMultiplier.ToString("f1");
        string petName = pet.name;
        transform.GetChild(1).GetComponent<UILabel>().text = petName;

        // Shows current level over the quality's top level, e.g. "3/10".
        transform.GetChild(2).GetComponent<UILabel>().text = pet.level + "/" +ServiceFactory.SharedFactory.GetGameDataService().GetPetTopLevelForQuality(pet.quality);
        transform.GetChild(3).GetComponent<UILabel>().text = ServiceFactory.SharedFactory.GetSkillService().GetNowPetSkillsDes(pet.id);
        transform.GetChild(3).GetChild(0).gameObject.SetActive(false);

        // Maps quality 1 to 4 to grades C, B, A, S. Quality 3 gives sprites "chongwutujian_A" and
        // "chongwutujian_mutai_A". Any other value logs an error and leaves petLv null, and
        // concatenating null appends nothing to the sprite name.
        string petLv = null;
        if (pet.quality == 1)
        {
            petLv = "C";
        }
        else if (pet.quality == 2)
        {
            petLv = "B";
        }
        else if (pet.quality == 3)
        {
            petLv = "A";
        }
        else if (pet.quality == 4)
        {
            petLv = "S";
        }
        else
        {
            Debug.LogError(pet.quality + " Out of range");
        }
        transform.GetChild(4).GetComponent<UISprite>().spriteName = "chongwutujian_" + petLv;

        // Child indices 7 to 20 are bound by position. Inserting or reordering children in the
        // prefab shifts every one of these.
        GameObject star = transform.GetChild(7).gameObject;
        GameObject usePet = transform.GetChild(8).gameObject;
        GameObject onPet = transform.GetChild(9).gameObject;
        GameObject pushLock = transform.GetChild(10).gameObject;
       
        GameObject restHintLockTime = transform.GetChild(12).gameObject;
        GameObject lockPointContainer = transform.GetChild(15).gameObject;
        GameObject restHintLockDiamond = transform.GetChild(16).gameObject;
        GameObject unlockPointContainer = transform.GetChild(17).gameObject;
        GameObject buyPetOK = transform.GetChild(18).gameObject;

        GameObject restHint = transform.GetChild(19).gameObject;
        GameObject eventShopButton = transform.GetChild(20).gameObject;

        // These defaults are reset on each refresh so that state from the previously shown pet
        // does not carry over. The branches below override them.
        star.SetActive(true);
        usePet.SetActive(true);
        restHintLockTime.SetActive(false);
        // The lock container shows onLockLevel followed by a fixed suffix. restHintLockDiamond
        // shows lockPrice, the amount BuyLockPet charges.
        lockPointContainer.transform.GetChild(3).GetComponent<UILabel>().text = pet.onLockLevel+"关";
		restHintLockDiamond.transform.GetChild(0).GetComponent<UILabel> ().text = pet.lockPrice.ToString();

		unlockPointContainer.transform.GetChild (0).GetComponent<UILabel> ().text = pet.onLockPrice.ToString ();
		// A t008 price type selects the coin icon. Every other value, including t009, gets the
		// diamond icon. The buy confirmation below follows the same rule with its own sprite
		// names.
		if (pet.onLockPriceType == "t008")
		{
			unlockPointContainer.transform.GetChild (1).GetComponent<UISprite> ().spriteName = "IconCoin";
		}
		else
		{
			unlockPointContainer.transform.GetChild (1).GetComponent<UISprite> ().spriteName = "IconDiamond";
		}

		if (pet.onLockPriceType == "t008") {
			buyPetOK.transform.GetChild (3).GetComponent<UISprite> ().spriteName = "coinBIG";
		}
		else
		{
			buyPetOK.transform.GetChild (3).GetComponent<UISprite> ().spriteName = "IconDiamond";
		}
		buyPetOK.transform.GetChild (2).GetComponent<UILabel> ().text = pet.onLockPrice.ToString ();

        // Three layouts. An owned pet shows either the equip button or the equipped marker. An
        // unowned pet with isLock true shows the diamond lockPrice and buy confirmation. An
        // unowned pet with isLock false shows the onLockPrice container.
        if (pet.owned)//拥有此宠物了
        {
		
            // usedpet is null when nothing is equipped, and then the equip button is shown.
            if (usedpet != null && pet.id == usedpet.id)
            {
                onPet.SetActive(false);
                pushLock.SetActive(true);


            }
            else
            {
                onPet.SetActive(true);
                pushLock.SetActive(false);

            }

            usePet.SetActive(true);
            restHintLockDiamond.SetActive(false);
            unlockPointContainer.SetActive(false);
            lockPointContainer.SetActive(false);
           
            restHintLockDiamond.SetActive(false);
            star.SetActive(true);

			buyPetOK.SetActive(false);
			restHint.SetActive(false);
			eventShopButton.SetActive(false);
            
        }
        else//没有拥有此宠物
        {

            star.SetActive(false);
             
			restHint.SetActive(false);
			eventShopButton.SetActive(false);
            if (pet.isLock)//解锁的
            {
                
                onPet.SetActive(false);
                pushLock.SetActive(false);

                usePet.SetActive(false);

                restHintLockDiamond.SetActive(true);
                unlockPointContainer.SetActive(false);
                lockPointContainer.SetActive(true);
				buyPetOK.SetActive (true);
                
            }
            else//未解锁的
            {
                lockPointContainer.gameObject.SetActive(false);
                usePet.SetActive(false);
                onPet.SetActive(false);
                pushLock.SetActive(false);
                restHintLockDiamond.SetActive(false);

                unlockPointContainer.SetActive(true);
                buyPetOK.SetActive(false);


                // Pet 16 swaps the unlock price for the rest hint and the event shop button, whose
                // handler is GoToEventShop.
                if (pet.id == 16)//矿场老板，需要特殊处理
                {
                    unlockPointContainer.SetActive(false);
                    restHint.SetActive(true);
                    eventShopButton.SetActive(true);

                }

            }
        }

        // Runs after the ownership block and overrides it. At max level the star and upgrade cost
        // are hidden and restHintLockTime is shown, whether or not the pet is owned.
        int maxLv = ServiceFactory.SharedFactory.GetGameDataService().GetPetTopLevelForQuality(pet.quality);
        if(pet.level==maxLv)//满级
        {
            star.SetActive(false);
            usePet.SetActive(false);
            restHintLockTime.SetActive(true);

            onPet.transform.localPosition = maxLevelEquipButton;
            pushLock.transform.localPosition = maxLevelEquiped;

        }else
        {
            onPet.transform.localPosition = commonEquipButton;
            pushLock.transform.localPosition = commonEquiped;
            // The star previews the next level. For example, a level 4 pet shows the multiplier
            // for quality at level 5 in red, prefixed " x". The cost shown is for upgrading from
            // the current level.
            float newPetScoreMultiplier = ServiceFactory.SharedFactory.GetGameDataService().GetPetScoreMultiplier(pet.quality, pet.level + 1);

            star.GetComponent<UILabel>().text = " x" + newPetScoreMultiplier.ToString("f1");
            star.GetComponent<UILabel>().color = Color.red;
            usePet.transform.GetChild(0).GetComponent<UILabel>().text = ServiceFactory.SharedFactory.GetGameDataService().GetCostOfUpgradePet(pet.quality, pet.level).ToString();
            string useCostType = ServiceFactory.SharedFactory.GetGameDataService().GetCostTypeOfUpgradePet(pet.quality, pet.level);
            // A cost type other than t008 or t009 leaves the icon sprite unchanged from the
            // previous refresh.
            if (useCostType == "t008")
            {
                usePet.transform.GetChild(1).GetComponent<UISprite>().spriteName = "IconCoin";
            }
            else if (useCostType == "t009")
            {
                usePet.transform.GetChild(1).GetComponent<UISprite>().spriteName = "IconDiamond";
            }
        }
        
        transform.GetChild(11).GetComponent<UILabel>().text = pet.desc;
        transform.GetChild(5).GetChild(0).GetComponent<UISprite>().spriteName = "chongwutujian_mutai_" + petLv;

        int lastPetId = -1;
        if (GeneralControler.lastSelectPetID != -1)
        {
            lastPetId = ServiceFactory.SharedFactory.GetPetDataService().GetPet(GeneralControler.lastSelectPetID).id;
        }

        Debug.LogError("hahahaha");
        // Child 6 caches the preview under a child named after the pet id, e.g. "5" for pet 5.
        // When that name matches, nothing is reloaded.
        if (transform.GetChild(6).childCount != 0)
        {
            Debug.LogError("1111111111");
            if (transform.GetChild(6).GetChild(0).gameObject.name == pet.id.ToString())
            {
                Debug.LogError("hehe");
            }
            else
            {
                Debug.LogError("2222222222");
                // Unity's Destroy is deferred to the end of the frame, so childCount stays the
                // same during this loop and every child is reached.
                for (int m = 0; m < transform.GetChild(6).childCount; m++)
                {
                    Destroy(transform.GetChild(6).GetChild(m).gameObject);
                }
				// Loads the frame prefab by id, e.g. id 7 gives "UI/Pet/PetFront7". The model from
				// "pets/" plus pet.model is then placed under the frame's first child.
				GameObject	go=(GameObject)Instantiate(Resources.Load("UI/Pet/PetFront"+pet.id));
                go.name = string.Empty + pet.id;
                go.transform.parent = transform.GetChild(6);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;

				GameObject model=(GameObject)Instantiate(Resources.Load("pets/"+pet.model));
				model.transform.parent=go.transform.GetChild(0);
				model.transform.localScale=Vector3.one;
				model.transform.localPosition=Vector3.zero;
                // Pets 2 and 3 sit 0.1 lower in their frame, here and on the first load below.
                if (pet.id == 2 || pet.id == 3)
                {
                    model.transform.localPosition = new Vector3(0f, -0.1f, 0f);
                }
                model.transform.localEulerAngles = Vector3.zero;


                // Puts two nodes four levels deep on layer 8. Every model prefab must have at
                // least this depth with two children there, or GetChild fails.
                model.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.layer = 8;
                model.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(1).gameObject.layer = 8;
            }


        }
        else
        {
            // First load into an empty container. The steps match the replacement branch above.
            Debug.LogError("0000000");
			GameObject	go=(GameObject)Instantiate(Resources.Load("UI/Pet/PetFront"+pet.id));
			go.name = string.Empty + pet.id;//这是为了当前页和缓存页服用同一个宠物ID防止不停的释放资源，加载资源
			go.transform.parent = transform.GetChild(6);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;

			GameObject model=(GameObject)Instantiate(Resources.Load("pets/"+pet.model));
			model.transform.parent=go.transform.GetChild(0);
			model.transform.localScale=Vector3.one;
			model.transform.localPosition=Vector3.zero;
            if (pet.id == 2 || pet.id == 3)
            {
                model.transform.localPosition = new Vector3(0f, -0.1f, 0f);
            }
            model.transform.localEulerAngles = Vector3.zero;


            model.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.layer = 8;
            model.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(1).gameObject.layer = 8;
        }
    }
    /// <summary>
    /// Upgrades the default pet by one level, paid in coins or diamonds as the game table dictates
    /// for its quality and level.
    /// </summary>
    public void PetUpdate()
    {
        Pet pet = ServiceFactory.SharedFactory.GetPetDataService().GetDefaultPet();
        int maxLv = ServiceFactory.SharedFactory.GetGameDataService().GetPetTopLevelForQuality(pet.quality);
        // A max-level pet returns here before any cost is read or charged.
        if (pet.level == maxLv)
        {
            Debug.Log("满了满了");
            return;
        }
        string costType = ServiceFactory.SharedFactory.GetGameDataService().GetCostTypeOfUpgradePet(pet.quality, pet.level);
        int cost = ServiceFactory.SharedFactory.GetGameDataService().GetCostOfUpgradePet(pet.quality, pet.level);
        // Only t008 and t009 cost types are handled. Any other type charges nothing and upgrades
        // nothing.
        if (costType == "t008")
        {
            int coinCount = ServiceFactory.SharedFactory.GetUserInfoService().GetCoinCount();
            if (coinCount >= cost)
            {

                // Order here is: deduct coins, record task KPIs, refresh the coin display,
                // upgrade, log analytics, then post UI_PET_REFRESH_INFO so the panel redraws.
                ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(-cost);
                ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_USE_CION, 1);
                ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_PET_UPGRADE_ONE, 1);
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_COIN_COUNT);
                ServiceFactory.SharedFactory.GetPetDataService().UpgradePet(pet.id);
                IDictionary<string, string> parameters = new Dictionary<string, string>();

                parameters.Add("PET_FLURRY_AGENT_UPGRADE_PET_ID", pet.id.ToString());
                parameters.Add("PET_FLURRY_AGENT_UPGRADE_PET_END_LEVEL", pet.level.ToString());
                FlurryAgent.logEvent("PET_FLURRY_AGENT_UPGRADE_PET", parameters, false);
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_PET_REFRESH_INFO);
                StartCoroutine(OpenLevelUpTexiao());
                UIAudioController.sharedUIAudio().petAndTailUpgradeAudio.Play();


                StartCoroutine(OpenTexiao());


            }
            else
            {
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_COIN_SHORTAGE);
            }
        }
        else if (costType == "t009")
        {
            int diamondCount = ServiceFactory.SharedFactory.GetUserInfoService().GetLocalDiamondCount();
            if (diamondCount >= cost)
            {
                // The diamonds are deducted here, because PetUpgradeDiamondPaySuccess does not
                // deduct anything itself. That method then performs the upgrade, KPI and effect
                // steps.
                ServiceFactory.SharedFactory.GetUserInfoService().AddLocalDiamondCount(-cost);
                PetUpgradeDiamondPaySuccess();
            }
            else
            {
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_DIAMOND_SHORTAGE);
            }
        }
    }

    /// <summary>
    /// Spawns the level-up effect at the origin of this panel's parent and destroys it after two
    /// seconds.
    /// </summary>
    private IEnumerator OpenLevelUpTexiao()
    {
        GameObject texiao = (GameObject)Instantiate(Resources.Load("particles/paopaoshengji"));
        texiao.transform.parent = transform.parent;
        texiao.transform.localScale = Vector3.one;
        texiao.transform.localPosition = Vector3.zero;
        yield return new WaitForSeconds(2.0f);
        Destroy(texiao);
    }
    /// <summary>
    /// Equips the default pet. The bag item of the old equipped pet is switched off and the new one
    /// switched on. The service is then updated, a two-second effect plays under child 5, and the
    /// panel redraws.
    /// </summary>
    public void UsePet()
    {
        UIAudioController.sharedUIAudio().toolUpgradeAudio.Play();
        MyButton.isFreeze = true;
        Pet usedPet = ServiceFactory.SharedFactory.GetPetDataService().GetUsedPet();
        // This must run before the service's UsePet call, because GetUsedPet still returns the
        // previous pet here. Its bag entry in PetPageBag.IdToGameObject gets child 0/0 hidden, 0/1
        // shown and child 3 hidden. The new pet gets the reverse.
        if (usedPet != null)
        {
            GameObject lastpet = PetPageBag.IdToGameObject[usedPet.id];
            lastpet.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            lastpet.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            lastpet.transform.GetChild(3).gameObject.SetActive(false);
        }

        Pet tempPet = ServiceFactory.SharedFactory.GetPetDataService().GetDefaultPet();
        GameObject go = PetPageBag.IdToGameObject[tempPet.id];
        go.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        go.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        go.transform.GetChild(3).gameObject.SetActive(true);

        ServiceFactory.SharedFactory.GetPetDataService().UsePet(tempPet.id);

        IDictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("PET_FLURRY_AGENT_USE_PET_ID", tempPet.id.ToString());
        FlurryAgent.logEvent("PET_FLURRY_AGENT_USE_PET", parameters, false);

        ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_PET_EQUIPMENT, 1);

        GameObject texiao = (GameObject)Instantiate(Resources.Load("particles/zhuangbeichenggong_ziyang"));
        texiao.transform.parent = transform.GetChild(5);
        texiao.transform.localScale = Vector3.one;
        // Only the effect's first child is offset, with a large negative z, while the effect root
        // keeps its default position under child 5.
        texiao.transform.GetChild(0).localPosition = new Vector3(140f, -70f, -3000f);

        StartCoroutine(DestroyUsePetTeXiao(texiao));
        RefreshPetInformation();
    }

    /// <summary>
    /// Clears MyButton.isFreeze after one second, then destroys the effect one second later, two
    /// seconds after the start.
    /// </summary>
    private IEnumerator DestroyUsePetTeXiao(GameObject texiao)
    {
        yield return new WaitForSeconds(1f);
        MyButton.isFreeze = false;
        yield return new WaitForSeconds(1f);
        Destroy(texiao);
    }
    /// <summary>
    /// Performs the upgrade after diamonds have already been paid. PetUpdate calls it after a local
    /// deduction, and it is also the name of the observed pay-success notification.
    /// </summary>
    public void PetUpgradeDiamondPaySuccess()
    {
        Pet pet = ServiceFactory.SharedFactory.GetPetDataService().GetDefaultPet();


        ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_DIAMONDS_USE, 1);
        ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_PET_UPGRADE_ONE, 1);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_DIAMOND_COUNT);
        ServiceFactory.SharedFactory.GetPetDataService().UpgradePet(pet.id);

        IDictionary<string, string> parameters = new Dictionary<string, string>();

        parameters.Add("PET_FLURRY_AGENT_UPGRADE_PET_ID", pet.id.ToString());
        parameters.Add("PET_FLURRY_AGENT_UPGRADE_PET_END_LEVEL", pet.level.ToString());
        FlurryAgent.logEvent("PET_FLURRY_AGENT_UPGRADE_PET", parameters, false);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_PET_REFRESH_INFO);
        StartCoroutine(OpenLevelUpTexiao());
        UIAudioController.sharedUIAudio().petAndTailUpgradeAudio.Play();


        StartCoroutine(OpenTexiao());
    }


    /// <summary>
    /// Shows the general popup with a fixed payment-failure message.
    /// </summary>
    public void PetUpgradeDiamondPayFail()
    {
        Hashtable msgParam = new Hashtable();
        msgParam.Add(ConmonPop.GENERAL_MESSAGE_KEY, "支付未成功，网络连接失败，请检查网络");
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_GENERAL_POP, msgParam);
    }
    /// <summary>
    /// Buys a pet that has isLock set, always charging diamonds at lockPrice. On success the pet is
    /// owned and equipped at once via UsePetNoFx.
    /// </summary>
    public void BuyLockPet()
    {
        Pet pet = ServiceFactory.SharedFactory.GetPetDataService().GetDefaultPet();
        int statf = ServiceFactory.SharedFactory.GetUserInfoService().GetLocalDiamondCount();
        if (statf >= pet.lockPrice)
        {
            UIAudioController.sharedUIAudio().buySuccessAudio.Play();
            GameObject go = Instantiate(Resources.Load("particles/paopaogoumaichenggong")) as GameObject;
			go.transform.parent = transform.GetChild(6);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = new Vector3(18f,-155f,-300f);
            Destroy(go, 2f);

            // Ownership and the bag refresh are posted before UsePetNoFx, which looks the pet up
            // in PetPageBag.IdToGameObject.
            ServiceFactory.SharedFactory.GetUserInfoService().AddLocalDiamondCount(-pet.lockPrice);
            ServiceFactory.SharedFactory.GetPetDataService().OwnPet(pet.id);
            NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_PET_REFRESH_BAG);
            UsePetNoFx();
        }
        else
        {
            NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_DIAMOND_SHORTAGE);
        }
        // Both balance displays are refreshed whether the purchase succeeded or not.
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_COIN_COUNT);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_DIAMOND_COUNT);
    }
    /// <summary>
    /// Buys a pet that does not have isLock set, paying onLockPrice in the currency named by
    /// onLockPriceType. Any other type only posts the two balance refreshes at the end.
    /// </summary>
    public void BuyOnLockPet()
    {
        Pet pet = ServiceFactory.SharedFactory.GetPetDataService().GetDefaultPet();
        if (pet.onLockPriceType == "t008")
        {
            int stat = ServiceFactory.SharedFactory.GetUserInfoService().GetCoinCount();
            if (stat >= pet.onLockPrice)
            {
                ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(-pet.onLockPrice);
                UIAudioController.sharedUIAudio().buySuccessAudio.Play();
                GameObject go = Instantiate(Resources.Load("particles/paopaogoumaichenggong")) as GameObject;
				go.transform.parent = transform.GetChild(6);
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = new Vector3(18f,-155f,-300f);
                Destroy(go, 2f);
                ServiceFactory.SharedFactory.GetPetDataService().OwnPet(pet.id);
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_PET_REFRESH_BAG);
                UsePetNoFx();
            }
            else
            {
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_COIN_SHORTAGE);
            }
        }
        else if (pet.onLockPriceType == "t009")
        {
            int stat = ServiceFactory.SharedFactory.GetUserInfoService().GetLocalDiamondCount();
            if (stat >= pet.onLockPrice)
            {
                UIAudioController.sharedUIAudio().buySuccessAudio.Play();
                
                GameObject go = Instantiate(Resources.Load("particles/paopaogoumaichenggong")) as GameObject;
				go.transform.parent = transform.GetChild(6);
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = new Vector3(18f,-155f,-300f);
                Destroy(go, 2f);
                ServiceFactory.SharedFactory.GetUserInfoService().AddLocalDiamondCount(-pet.onLockPrice);
                ServiceFactory.SharedFactory.GetPetDataService().OwnPet(pet.id);

                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_PET_REFRESH_BAG);
                UsePetNoFx();
            }
            else
            {
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_DIAMOND_SHORTAGE);

            }
        }
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_COIN_COUNT);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_DIAMOND_COUNT);
    }
    
    /// <summary>
    /// Opens the event market page through the navigation notification and logs the visit. It is
    /// reached from the button shown for pet 16.
    /// </summary>
    public void GoToEventShop()
    {
        Hashtable notificationParam = new Hashtable();
        notificationParam.Add(NavigationController.CURRENT_NAVIGATION_KEY, NavigationStep.EVENT_MARKET);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_NAVIGATION_PAGE_SHOW, notificationParam);
        FlurryAgent.logEvent("EVENT_FLURRY_AGENT_OPEN_EVENT_MARKET_PAGE", null, false);
    }
    /// <summary>
    /// Equips like UsePet but spawns no effect. It is used right after a purchase, where the
    /// purchase effect already plays.
    /// </summary>
    public void UsePetNoFx()
    {
        UIAudioController.sharedUIAudio().toolUpgradeAudio.Play();
        MyButton.isFreeze = true;
        Pet usedPet = ServiceFactory.SharedFactory.GetPetDataService().GetUsedPet();
        if (usedPet != null)
        {
            GameObject lastpet = PetPageBag.IdToGameObject[usedPet.id];
            lastpet.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            lastpet.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            lastpet.transform.GetChild(3).gameObject.SetActive(false);
        }

        Pet tempPet = ServiceFactory.SharedFactory.GetPetDataService().GetDefaultPet();
        GameObject go = PetPageBag.IdToGameObject[tempPet.id];
        go.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        go.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        go.transform.GetChild(3).gameObject.SetActive(true);

        ServiceFactory.SharedFactory.GetPetDataService().UsePet(tempPet.id);

        IDictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("PET_FLURRY_AGENT_USE_PET_ID", tempPet.id.ToString());
        FlurryAgent.logEvent("PET_FLURRY_AGENT_USE_PET", parameters, false);

        ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_PET_EQUIPMENT, 1);

        // texiao stays null, so the coroutine here serves only to clear MyButton.isFreeze after
        // one second.
        GameObject texiao=null;

        StartCoroutine(DestroyUsePetTeXiao(texiao));
        RefreshPetInformation();
    }
}
