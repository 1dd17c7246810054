/*
 * Hosts three tab pages (role show, exchange and open chest), keeps only one of them active, and
 * shows pill counts and per-tab markers read from the user info service. Each Show*Page handler
 * colors its tab, prepares its page, then calls ShowPageByGobj. That method hides the nurse model
 * and all pages before activating the chosen one. The role tab builds the nurse model from the
 * object pool in ShowNurseModel, and the instance stays in roleModel until HideNurseModel clears
 * it. The open chest page calls back into RefreshPillCount and ShowYeQianFreeTips after a reward
 * closes.
 */
using UnityEngine;

public class JinxNursePageManager : MonoBehaviour {

	/// <summary>
	/// Null while no model is shown. ShowNurseModel fills it and HideNurseModel clears it.
	/// </summary>
	GameObject roleModel;

	[SerializeField] GameObject roleModelParent;

	[SerializeField] GameObject GobjRoleShowPage;
	[SerializeField] GameObject GobjDuiHuanPage;
	[SerializeField] GameObject GobjOpenChestPage;

	[SerializeField] GameObject DuiHuanYeQianFreeTips;
	[SerializeField] GameObject ChestYeQianFreeTips;
	[SerializeField] GameObject GobjDuiHuanYeQianNewTips;

	[SerializeField] JinxNurseOpenChestPage MJinxNurseOpenChestPage;

	[SerializeField] JinxNurseDuihuanPage MJinxNurseDuihuanPage;

	[SerializeField] UILabel LabLanYaoCount;
	[SerializeField] UILabel LabHongYaoCount;
	[SerializeField] UILabel LabJinYaoCount;
	[SerializeField] UILabel LabLanHongYaoCount;

	[SerializeField] UISprite RoleYeQianSpr;
	[SerializeField] UISprite DuiHuanYeQianSpr;
	[SerializeField] UISprite ChestYeQianSpr;

	[SerializeField] UILabel RoleYeQianLab;
	[SerializeField] UILabel DuiHuanYeQianLab;
	[SerializeField] UILabel ChestYeQianLab;


	#region get

	JinxUserInfoServiceImpl m_mgrUserInfo {
		get{ return (JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService() as JinxUserInfoServiceImpl); }
	}	

	public int LanYaoCount{
		get{ 
			return m_mgrUserInfo.GetNurseLanYaoCount ();
		}
	}

	public int HongYaoCount{
		get{ 
			return m_mgrUserInfo.GetNurseHongYaoCount ();
		}
	}

	public int JinYaoCount{
		get{ 
			return m_mgrUserInfo.GetNurseJinYaoCount ();
		}
	}

	public int LanHongYaoCount{
		get{ 
			return m_mgrUserInfo.GetNurseLanHongCount ();
		}
	}

	#endregion

	/// <summary>
	/// All three pages are deactivated first so that ShowPageByGobj sees the chest page as inactive
	/// and switches to it. This makes the chest tab the starting page.
	/// </summary>
	public void Init(){
		GobjRoleShowPage.SetActive (false);
		GobjDuiHuanPage.SetActive (false);
		GobjOpenChestPage.SetActive (false);
		RefreshPillCount();
		ShowOpenChestPage ();
		ShowYeQianFreeTips ();
	}

	//展示角色
	public void ShowNurseModel(){
		//通过cid 获取该模型的总称
		string cid = JinxServiceFactory.SharedJinxServiceFactory().GetJinxRoleService().GetDefaultCharacter().characterId.ToString();
		
		JinxCharacterData NurseCharacterData = JinxServiceFactory.SharedJinxServiceFactory().GetJinxCharacterData().GetCharacterData(cid);
		
		string NurseModeName = NurseCharacterData.characterPrefabName;
		//赋值到  roleModel
		Vector3 position = new Vector3(0,0, 0);
		int scale = 1;
		// A model that is already held is reused, so showing the role tab again only re-parents
		// and re-dresses the same instance.
		if(roleModel == null){
			roleModel = ObjectPool.DefaultObjectPool.GetObjectFromPool(NurseModeName, null, null);
		}
		roleModel.transform.parent = roleModelParent.transform;
		roleModel.transform.localPosition = position;
		roleModel.transform.localEulerAngles = new Vector3(0, 0, 0);
		roleModel.transform.localScale = Vector3.one * scale;
		roleModel.gameObject.SetActive(true);
		// The model's first child is expected to carry both the SwitchAnimationPlayerInUI
		// component and the Animator used below.
		SwitchAnimationPlayerInUI RoleAnim = roleModel.transform.GetChild(0).GetComponent<SwitchAnimationPlayerInUI>();
		
		RoleAnim.SetAnimationControllerToSuitPage();
		
		// Activates the first child of the last child of the model's first child.
		roleModel.transform.GetChild(0).GetChild(roleModel.transform.GetChild(0).childCount-1).GetChild(0).gameObject.SetActive(true);
		ModelNodeAttrs.changeCharacterSkin(roleModel, "c00_skin");
		ModelNodeAttrs.changeCharacterEyeBrow(roleModel, "eyesball0");
		
		int m_targetPlayerId = JinxServiceFactory.SharedJinxServiceFactory().GetJinxPlayerService().GetDefaultCharacterID();
		
		// The player id is padded to three digits, so id 7 becomes the key "c007".
		string hairName = JinxServiceFactory.SharedJinxServiceFactory().GetHairService().GetCharaterHair("c"+m_targetPlayerId.ToString("000")).hairModelName;
		bool isAnimated = true;
		
		var characterWearedEquipParts = JinxServiceFactory.SharedJinxServiceFactory().GetEquipmentService().GetDefaultEquipmentParts();
		
		// Slots 0 to 4 each receive a fixed part name, with animation enabled.
		JinxModeCompounder.sharedModeCompounder().ChangeTargetEquiptPart(roleModel, m_targetPlayerId, 0, "e28_0",  isAnimated);
		JinxModeCompounder.sharedModeCompounder().ChangeTargetEquiptPart(roleModel, m_targetPlayerId, 1, "e28_1",  isAnimated);
		JinxModeCompounder.sharedModeCompounder().ChangeTargetEquiptPart(roleModel, m_targetPlayerId, 2, "e28_2",  isAnimated);
		JinxModeCompounder.sharedModeCompounder().ChangeTargetEquiptPart(roleModel, m_targetPlayerId, 3, "e28_3",  isAnimated);
		JinxModeCompounder.sharedModeCompounder().ChangeTargetEquiptPart(roleModel, m_targetPlayerId, 4, "h51_4",  isAnimated);
		
		// Restarts the Part1 state on layer 0 from normalized time 0.
		roleModel.transform.GetChild(0).GetComponent<Animator>().Play("Part1", 0, 0);
	}

	//隐藏护士模型
	public void HideNurseModel(){
		if(roleModel != null){
			// Destroys the first child under roleModelParent, not the roleModel reference itself.
			// It then clears the reference so the next ShowNurseModel fetches a fresh instance
			// from the pool.
			Destroy(roleModelParent.transform.GetChild(0).gameObject);
			roleModel = null;
		}
	}
	#region buttonEvent
	void ShowRoleShowPage(){
		SetChooseSprColor(RoleYeQianSpr);
		SetChooseLabColor(RoleYeQianLab);
		ShowPageByGobj (GobjRoleShowPage);
		ShowNurseModel ();
	}

	void ShowDuiHuanPage(){
		SetChooseSprColor(DuiHuanYeQianSpr);
		SetChooseLabColor(DuiHuanYeQianLab);
		MJinxNurseDuihuanPage.RefreshDuiHuanPage ();
		ShowPageByGobj (GobjDuiHuanPage);
	}
	
	void ShowOpenChestPage(){
		SetChooseSprColor(ChestYeQianSpr);
		SetChooseLabColor(ChestYeQianLab);
		MJinxNurseOpenChestPage.IniteNurseOpenChestPage ();
		ShowPageByGobj (GobjOpenChestPage);
	}

	/// <summary>
	/// Does nothing when the target page is already active, so clicking the current tab neither
	/// hides the model nor touches the other pages. ShowRoleShowPage calls ShowNurseModel after
	/// this, so a model hidden here is built again.
	/// </summary>
	void ShowPageByGobj(GameObject NeedShowPage){
		if(!NeedShowPage.activeSelf){
			HideNurseModel();
			GobjRoleShowPage.SetActive (false);
			GobjDuiHuanPage.SetActive (false);
			GobjOpenChestPage.SetActive (false);
			NeedShowPage.SetActive (true);
		}
	}

	/// <summary>
	/// The chosen tab's sprite gets the first color and the other two sprites get the second.
	/// Matching uses Equals on the component references.
	/// </summary>
	void SetChooseSprColor(UISprite NeedChangeSpr){
		Color NeedChangeColor = new Color32 (255, 133, 171, 255);
		Color NotChangeColor = new Color32 (80, 168, 255, 255);
		RoleYeQianSpr.color = (RoleYeQianSpr.Equals (NeedChangeSpr) )?NeedChangeColor:NotChangeColor;
		DuiHuanYeQianSpr.color = ( DuiHuanYeQianSpr.Equals (NeedChangeSpr) )?NeedChangeColor:NotChangeColor;
		ChestYeQianSpr.color = ( ChestYeQianSpr.Equals (NeedChangeSpr) )?NeedChangeColor:NotChangeColor;
	}

	void SetChooseLabColor(UILabel NeedChangeLab){
		Color NeedChangeColor = (Color32)Color.white;
		Color NotChangeColor = (Color32)Color.white;
		RoleYeQianLab.color = ( RoleYeQianLab.Equals (NeedChangeLab) )?NeedChangeColor:NotChangeColor;
		DuiHuanYeQianLab.color = ( DuiHuanYeQianLab.Equals (NeedChangeLab) )?NeedChangeColor:NotChangeColor;
		ChestYeQianLab.color = ( ChestYeQianLab.Equals (NeedChangeLab) )?NeedChangeColor:NotChangeColor;
	}

	void CloseNursePage(){
		gameObject.SetActive (false);
		// Deactivates and destroys this page, then posts the home UI show and home player refresh
		// notifications with this manager as sender.
		Destroy (gameObject);
		NotificationCenter.DefaultCenter.PostNotification( this, JinXNotificationConstant.JINX_HOME_UI_SHOW);
		NotificationCenter.DefaultCenter.PostNotification( this, JinXNotificationConstant.JINX_HOME_PLAYER_REFRESH);
	}
	#endregion


	/// <summary>
	/// Reads each of the four counts from the user info service when called.
	/// </summary>
	public void RefreshPillCount(){
		LabLanYaoCount.text = LanYaoCount.ToString ();
		LabHongYaoCount.text = HongYaoCount.ToString ();
		LabJinYaoCount.text = JinYaoCount.ToString ();
		LabLanHongYaoCount.text = LanHongYaoCount.ToString ();
	}

	public void ShowYeQianFreeTips(){
		// Each marker reflects its count at the time of the call. A count of zero or below hides
		// it.
		DuiHuanYeQianFreeTips.SetActive ((m_mgrUserInfo.GetWatchADGetJinYaoCount() > 0));
		ChestYeQianFreeTips.SetActive ((m_mgrUserInfo.GetFreeNurseChestCount() > 0));

		// The exchange tab's new marker can only show when no ad count remains, so it never
		// appears together with the exchange tab's free marker.
		GobjDuiHuanYeQianNewTips.SetActive (m_mgrUserInfo.GetWatchADGetJinYaoCount() <= 0 && m_mgrUserInfo.NeedShowNurseDuiHuanNewTips ());
	}

}
