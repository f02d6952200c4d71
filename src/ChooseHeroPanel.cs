/*
 * Runs the hero-skin selection panel: it lists the skins the player owns, or holds pieces for, as
 * a grid of head buttons, shows the chosen skin's art, HP, skills and pet, and lets the player
 * equip it, synthesize it from pieces or open other panels. Awake wires the widgets, loads the
 * skill table, builds the filtered and sorted allHero list, then starts a coroutine that creates
 * one head per entry into allHeroHead in the same order. showSkinData, set by
 * RefreshHeroSkillData, is the skin that SureButtonClick and SynthesisLogic act on.
 * RefreshHeadData tears the grid down and rebuilds it after the data changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ChooseHeroPanel : MonoBehaviour, UI_Pop_Listener {

	#region 头部公式
	/// <summary>
	/// Grid spacing: heads step 140 to the right within a row and 170 down between rows (see
	/// AddHasHeroHead).
	/// </summary>
	int xhDistance = 140;
	int yhDistance = -170;
	#endregion 头部公式
	/// <summary>
	/// Prefab loaded from Resources in InitComponent and cloned once for each head.
	/// </summary>
	GameObject heroHead;//名字由headPosition来确定 在场景自动生成按钮
	GameObject headPosition;//新手是从左上角第一个开始生成

	/// <summary>
	/// Grid origin; ClearHead sets it back to the same value before a rebuild.
	/// </summary>
	Vector3 FIRST_HEAD_POS = new Vector3(-70, 220, 0);//第一个

	/// <summary>
	/// Skins that are owned, or that have origin 6 with at least one piece held, sorted by
	/// sortIndex and then skinIndex; rebuilt by GetTagsHero.
	/// </summary>
	List<HeroSkinSystem> allHero = new List<HeroSkinSystem>();//所有的英雄集合
	/// <summary>
	/// Filled by InitHeadOfParam in the same order as allHero, so its Count lags allHero's Count
	/// while the build coroutine is still running.
	/// </summary>
	public List<HeroHead> allHeroHead = new List<HeroHead>();//所有的头部结合 用于ui功能移除和添加

	public UIButton sureButton = null;
	GameObject skillDes = null;//技能说明
	GameObject skillAndHp = null;//技能和血量
	UILabel hpLabel;
	UILabel heroName;
	UISprite heroSkin;

	/// <summary>
	/// Transform of the most recently placed head; null means the next head goes to FIRST_HEAD_POS.
	/// </summary>
	Transform lastHasHero;
	/// <summary>
	/// SureButtonClick moves the selected border onto this head, so it must be set before that
	/// call.
	/// </summary>
	public HeroHead lastClickedHead;//上一个点击的按钮
	public HeroHead lastSelectedHead;//被选中英雄的按钮

	public Dictionary<int, SkillData> skillConfigItem = null;
	/// <summary>
	/// Hero id to preselect once while the grid is built; -1 means none, and InitHeadOfParam resets
	/// it to -1 after its first match.
	/// </summary>
	public int initId = -1;//新手指引选钢甲

	UILabel gold_label;
	UILabel diamond_label;

	/// <summary>
	/// Config of the skin on display, written by RefreshHeroSkillData; null until some head has
	/// been shown.
	/// </summary>
	SkinItemConfig showSkinData;

	UIButton toGetButton;
	UIButton compositeButton;

	UILabel titleLable;

	ParticleSystem changeSkinEffect;//切换皮肤特效
	ParticleSystem compositeSkinEffect;//合成皮肤特效

	GameObject piece;
	UILabel pieceProgress;//指引碎片进度

	GameObject heroShopBtn;

	GameObject selectedIcon;//已选择按钮

	public GameObject cancleBtn;//取消按钮

	/// <summary>
	/// petSkill, petSkillDes and petModelCollider are never assigned in this class, yet
	/// InitComponent registers clicks on them during Awake, so they must be set on the component
	/// beforehand.
	/// </summary>
	public GameObject choosePetBtn;
	public UISprite petSkill;
	public GameObject petSkillDes;
	public GameObject petModelCollider;

	public bool isTest;
	public int skinIddddddd;
	#region UI基础方法
	/// <summary>
	/// Order matters: InitComponent finds the prefab and the scroll view that InitHead builds into,
	/// and GetTagsHero must fill allHero before InitHead's coroutine reads it. The skill table is
	/// loaded only if nothing assigned it already.
	/// </summary>
	void Awake(){
		InitComponent ();
		if (null == skillConfigItem) {
				this.skillConfigItem = LoadSkill.getSkillDictionary ("CSV/skill");
		}
		GetTagsHero ();
		InitHead ();
	}

	// Use this for initialization
	void Start () {
		gold_label.text = Singleton<UserDataManager>.Instance.CoinNum.ToString();
		diamond_label.text = Singleton<UserDataManager>.Instance.DiamondNum.ToString();

		SetChoosePet ();

	}

	/// <summary>
	/// Each transform.Find path must exist under this panel, or the GetComponent chained after it
	/// throws. The handlers registered here are the only place the buttons get their click logic,
	/// apart from toGetButton, whose handler RefreshHeroSkillData picks per hero.
	/// </summary>
	void InitComponent(){
		titleLable = transform.Find ("title_bg/Label").GetComponent<UILabel> ();
		titleLable.text = Singleton<LanguageManager> .Instance.getLanguageByTID("panel_title_hero");

		heroHead = Resources.Load("UIPanels/hero_Head") as GameObject;//加载资源
		
		headPosition = transform.Find ("hero_Bg/Scroll View").gameObject;//创建按钮的位置

		heroSkin = transform.Find ("HeroSkin").GetComponent<UISprite> ();
		hpLabel = transform.Find ("skillAndHp/hps").GetComponent<UILabel> ();
		skillAndHp = transform.Find ("skillAndHp").gameObject;
		
		sureButton = transform.Find ("SureButton").GetComponent<UIButton> ();
		sureButton.transform.Find ("Label").GetComponent<UILabel> ().text = Singleton<LanguageManager> .Instance.getLanguageByTID("button_select");

		gold_label = transform.Find ("title_bg/Num_gold/gold_label").GetComponent<UILabel>();
		diamond_label = transform.Find ("title_bg/Num_diamond/diamond_label").GetComponent<UILabel>();
		heroName = transform.Find ("HeroName").GetComponent<UILabel>();
		toGetButton = transform.Find ("ToGetButton").GetComponent<UIButton>();
		toGetButton.transform.Find ("Label").GetComponent<UILabel>().text = Singleton<LanguageManager> .Instance.getLanguageByTID("to_get_piece");
		compositeButton = transform.Find ("CompositeButton").GetComponent<UIButton>();
		compositeButton.transform.Find ("Label").GetComponent<UILabel>().text = Singleton<LanguageManager> .Instance.getLanguageByTID("composite");

		skillDes = transform.Find ("SkillDes").gameObject;

		compositeButton = transform.Find ("CompositeButton").GetComponent<UIButton>();
		UIEventListener.Get(compositeButton.gameObject).onClick = SynthesisLogic;

		skillDes = transform.Find ("SkillDes").gameObject;//技能说明
		UIEventListener.Get(sureButton.gameObject).onClick = SureButtonClick;//确认按钮触发
		// Clicking the description layer hides it, while clicking the HP and skill area below
		// toggles it, so either one closes the description.
		UIEventListener.Get(skillDes.gameObject).onClick = delegate(GameObject obj) {//屏蔽层按钮触发
					skillDes.SetActive(false);
		};
		UIEventListener.Get(skillAndHp.gameObject).onClick = delegate(GameObject obj) {//血量，技能说明按钮
					skillDes.SetActive(!skillDes.activeSelf);
		};

		changeSkinEffect = heroSkin.transform.Find ("ChangeSkin/Particle System").GetComponent<ParticleSystem> ();

		piece = transform.Find ("Piece").gameObject;
		pieceProgress = piece.transform.Find ("pictureLabel").GetComponent<UILabel>();

		heroShopBtn = transform.Find ("heroShopBtn").gameObject;
		UIEventListener.Get (heroShopBtn).onClick = OnSkinShop;

		compositeSkinEffect = heroSkin.transform.Find ("Hecheng/Resurrection").GetComponent<ParticleSystem> ();

		selectedIcon = transform.Find ("selected_icon").gameObject;
		selectedIcon.transform.Find ("Label").GetComponent<UILabel> ().text = Singleton<LanguageManager> .Instance.getLanguageByTID("be_used");

		choosePetBtn = transform.Find ("choosePetBtn").gameObject;
		UIEventListener.Get (choosePetBtn).onClick = OpenChoosePetPanel;
		choosePetBtn.transform.Find ("Label").GetComponent<UILabel> ().text = Singleton<LanguageManager> .Instance.getLanguageByTID("change_pet_btn_desc");

		UIEventListener.Get(petSkillDes.gameObject).onClick = delegate(GameObject obj) {
			petSkillDes.SetActive(false);
		};
		UIEventListener.Get(petSkill.gameObject).onClick = delegate(GameObject obj) {
			petSkillDes.SetActive(true);
		};

		UIEventListener.Get (petModelCollider).onClick = petModelLogic;
	}

	/// <summary>
	/// The pet model is destroyed before the Lua panel opens; popUIOfShowThis calls SetChoosePet
	/// again to rebuild it.
	/// </summary>
	public void OpenChoosePetPanel(GameObject go){
		destroyPetModel ();
		UIManager.CreateUIOfLua ("ChoosePetPanel");
	}

	#region 合成逻辑
	/// <summary>
	/// Asks the server to synthesize the displayed skin only when the held piece count reaches the
	/// required count; with no piece entry or too few pieces nothing happens. The loading overlay
	/// shown here is hidden by SynthesisDataLogic.
	/// </summary>
	public void SynthesisLogic(GameObject go){
		SkinHeroPieceDicItem skinHeroPieceDicItem = Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItem (showSkinData.id);
		Debugger.LogError(null == skinHeroPieceDicItem);
	
		if (null != skinHeroPieceDicItem) {			
			PropVarDataItem tmpItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId (skinHeroPieceDicItem.pieceId);
			int num = 0;
			if (null != tmpItem) {
				num = tmpItem.propNum;
			}
			if (num >= skinHeroPieceDicItem.pieceNum) {
				UIManager.showLoading(true,true);
				JsonObject paramData = new JsonObject ();
				if (null != skinHeroPieceDicItem) {
					paramData.encode ("pieceId", skinHeroPieceDicItem.pieceId);
					string status = Singleton<NetManager>.Instance.call (NetConfig.HttpTaskType.HttpTaskType_Synthesis_Skin, paramData, string.Empty, SynthesisDataLogic);
				}
			}
		}	
	}

	/// <summary>
	/// Success needs both the top-level "code" of 0 and an inner data.code of 1; any other reply
	/// only hides the loading overlay. On success it applies the prop changes the server returned,
	/// unlocks, equips and flags the new skin, rebuilds the grid with RefreshHeadData, and plays
	/// the synthesis effect.
	/// </summary>
	public void SynthesisDataLogic(NetData netData){
		UIManager.showLoading(false,true);
		LitJson.JsonData decodeData = LitJson.JsonMapper.ToObject(netData._data);
		if (((IDictionary)decodeData).Contains ("code")) {
			int code = (int)(decodeData ["code"]);
			if (code == 0) {
				SynthesisSkinDataBase skinData = LitJson.JsonMapper.ToObject<SynthesisSkinDataBase>(netData._data);
				if(skinData.data.code == 1){
					Singleton<TipsManager>.Instance.showTipOnce (Singleton<LanguageManager>.Instance.getLanguageByTID ("composite_success"), new Vector3 (0, GameConfigs.height/10*2, 0), false);
					Singleton<PropVarDataManger>.Instance.RefreshAllPropStr (skinData.data.changeValue);
					Singleton<UserDataManager>.Instance.setUnlockSkinId (skinData.data.skinId, true);
					Singleton<HeroSkinManager>.Instance.setSelectHeroSkin (skinData.data.skinId,skinData.data.skinId);
					Singleton<HeroSkinManager>.Instance.SetHeroSkinNew(skinData.data.skinId);
					RefreshHeadData ();
					changeSkinEffect.transform.parent.gameObject.SetActive (false);
					compositeSkinEffect.Play ();
					changeSkinEffect.transform.parent.gameObject.SetActive (true);
					GzTK.TKEventOfValue("TKE_1220_SYNTHESIS_SKIN", skinData.data.skinId.ToString());
				}
			}
		}
	}
	#endregion 合成逻辑
	void Update()
	{
		if (isTest) {
		}
	}

	/// <summary>
	/// Rebuilds the grid and then selects the head that holds skinId once the coroutine has created
	/// every head.
	/// </summary>
	public void RefreshUI(int skinId){
		RefreshHeadData ();//刷新列表
		StartCoroutine (SelectHeadAfterBuild (skinId));
	}

	/// <summary>
	/// Waits for every head to exist, then selects the one containing skinId and scrolls the list
	/// so that head sits at the top. Example: a head at y = 50 gives dis = |50 - 220| = 170, so the
	/// panel moves to y = 176 and the clip offset to -176. The two values move in opposite
	/// directions so the visible area follows the content.
	/// </summary>
	private IEnumerator SelectHeadAfterBuild(int skinId){
		// The heads are created by a coroutine one per frame step, so the lookup waits until
		// every head of the rebuilt list exists.
		while (allHeroHead.Count < allHero.Count) {
			yield return null;
		}
		HeroHead hh = GetIndexOfSkinId (skinId);
		hh.BeSelected (hh.gameObject);
		UIPanel up = headPosition.transform.GetComponent<UIPanel>();
			Debugger.LogError ("hh.gameObject.transform.localPosition.y===*****"+hh.gameObject.transform.localPosition.y);
			float dis = Mathf.Abs ((int)hh.gameObject.transform.localPosition.y - 220);
			up.gameObject.transform.localPosition = new Vector3 (0, 6+dis);
			up.clipOffset = new Vector2 (0, -6-dis);
	}

	#endregion 开始方法
	
	/// <summary>
	/// The list is cleared here rather than in ClearHead, so the coroutine always appends to an
	/// empty list.
	/// </summary>
	void InitHead(){
		allHeroHead.Clear ();
		StartCoroutine(InitHeadOfParam (allHero));
	}



	/// <summary>
	/// 方法：获取已解锁的英雄和未解锁的英雄
	/// </summary>
	void GetTagsHero(){
		// Only skins of origin 6 get a piece count; pieceId stays 0 when no piece entry exists,
		// and a missing prop entry counts as 0 pieces.
		if (allHero.Count > 0) {
			allHero.Clear ();
		}
		List<HeroSkinSystem> tempHero = Singleton<HeroSkinManager>.Instance.skinSystemList;//得到英雄列表
		
		
		for (int j = 0; j < tempHero.Count; j++) {//循环遍历
			int id = tempHero[j].hero_id;//获取英雄的ID
			int pieceNum = 0;
			if (HeroSkinManager.GetHeroOrigin (id) == 6) {
				SkinHeroPieceDicItem tmpPiece = Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItem(id);
				int pieceId = 0;
				if (null != tmpPiece) {
					pieceId = tmpPiece.pieceId;
				}
				
				PropVarDataItem pieceItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId (pieceId);
				if (null != pieceItem) {
					pieceNum = pieceItem.propNum;
				} else {
					pieceNum = 0;
				}		
				
				
			}

			if (tempHero [j].isHasHero ()) {
				allHero.Add (tempHero [j]);
			} 
			else if(HeroSkinManager.GetHeroOrigin (id) == 6 && pieceNum > 0){
				allHero.Add (tempHero [j]);
			}
		}
		
		// Lower sortIndex comes first; ties are ordered by the config's skinIndex. Subtraction is
		// safe because sortIndex only returns 0 to 8.
		allHero.Sort(delegate(HeroSkinSystem x, HeroSkinSystem y) {
			SkinItemConfig xItem = Singleton<HeroSkinManager>.Instance.getSkinItemConfig(x.hero_id);
			SkinItemConfig yItem = Singleton<HeroSkinManager>.Instance.getSkinItemConfig(y.hero_id);
			
			int xSortIndex = sortIndex(x);
			int ySortIndex = sortIndex(y);
			if(xSortIndex == ySortIndex){
				return xItem.skinIndex.CompareTo(yItem.skinIndex);
			}
			
			return xSortIndex - ySortIndex;
		});
	}
	
	/// <summary>
	/// The first yield returns a plain object, so building starts one frame later; after that each
	/// head is created about 0.01 s after the previous one. The head holding the player's current
	/// skin is selected and confirmed, and the head matching initId is selected once.
	/// </summary>
	IEnumerator InitHeadOfParam(List<HeroSkinSystem> heroList){//初始化英雄的头部
		yield return heroList;
		for (int i = 0; i < heroList.Count; i++) {
			HeroHead go = AddHasHeroHead ();//实例化一个选英雄的头部
			go.SetData(heroList[i]);//设置次头部的英雄相关的数据
			
			// BeSelected runs before SureButtonClick so that the confirmation sees the state set
			// by that selection.
			if(heroList[i].isHasSkin (Singleton<UserDataManager>.Instance.getSkinId())){
				go.BeSelected(go.gameObject);
				SureButtonClick (gameObject);
			}

			if(initId == heroList[i].hero_id){
				initId = -1;
				go.BeSelected(gameObject);
			}
			
			allHeroHead.Add (go);
			yield return new WaitForSeconds(0.01f);
		}
	}
	/// <summary>
	/// Creates a single head for the currently equipped skin, then selects and confirms it; if no
	/// skin system matches, it logs the id and still goes on with a null hs.
	/// </summary>
	void InitHeadBeSelected(){
		HeroSkinSystem hs = Singleton<HeroSkinManager>.Instance.getSkinSystem (Singleton<UserDataManager>.Instance.getSkinId ());
		if (hs == null) {
			Debug.LogError("UserDataManager.Instance.getSkinId()"+Singleton<UserDataManager>.Instance.getSkinId() + " : is null");
		}
		HeroHead go = AddHasHeroHead ();
		go.SetData(hs);
		go.BeSelected(go.gameObject);
		SureButtonClick (gameObject);
		
		allHeroHead.Add (go);
	}

	/// <summary>
	/// Returns the first head whose skin system contains skinId, or null if none does.
	/// </summary>
	public HeroHead GetIndexOfSkinId(int skinId){
		Debugger.LogError(" allHeroHead.Count allHeroHead.Count allHeroHead.Count"+allHeroHead.Count);
		for (int i = 0; i < allHeroHead.Count; i++) {
			Debugger.LogError("allHeroHead[i].heroSkinItem.hero_id"+allHeroHead[i].heroSkinItem.hero_id);
			if(allHeroHead[i].heroSkinItem.getSkinItem (skinId) != null){
				return allHeroHead[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Places heads three per row at x = -70, 70 and 210. When the previous head sits at x = 210
	/// (-70 + 2 * 140), the next one wraps back 280 and down 170. Example: the 4th head lands at
	/// (-70, 50) and the 5th at (70, 50).
	/// </summary>
	HeroHead AddHasHeroHead(){//得到能够选择的头像之后创建按钮
		GameObject go = NGUITools.AddChild (headPosition, heroHead);
		Vector3 localPositionV3 = Vector3.zero;
		if (lastHasHero == null) {
			localPositionV3 = FIRST_HEAD_POS ;
		} else {
			float lastV = FIRST_HEAD_POS.x + 2 * xhDistance;
			localPositionV3 = lastHasHero.localPosition.x == lastV ? lastHasHero.localPosition + new Vector3(-2 * xhDistance, yhDistance, 0) : lastHasHero.localPosition + new Vector3(xhDistance, 0, 0);
			
		}
		go.transform.localPosition = localPositionV3;
		
		lastHasHero = go.transform;
		return go.GetComponent<HeroHead>();
		
	}

	/// <summary>
	/// Shows the given skin's details and decides which action buttons are visible; it also stores
	/// the skin's config in showSkinData for the sure and composite buttons.
	/// </summary>
	public void RefreshHeroSkillData(HeroSkinSystem showSkinItem){

		// The "get" button opens a different source depending on the hero id: 206 and 209 have
		// their own handlers, and every other id opens the egg activity.
		if (showSkinItem.hero_id == 206) {
			UIEventListener.Get(toGetButton.gameObject).onClick = OnNianShouClick;
		}else if(showSkinItem.hero_id == 209){
			UIEventListener.Get(toGetButton.gameObject).onClick = OnDoubleDenierClick;
		}else{
			UIEventListener.Get(toGetButton.gameObject).onClick = OpenEggActivityPanelLogic;
		}

		SkinItemConfig skinItemData = Singleton<HeroSkinManager>.Instance.getSkinItemConfig(showSkinItem.hero_id);

		showSkinData = skinItemData;
		hpLabel.text = skinItemData.hp.ToString();

		changeSkinEffect.Play ();

		if (null != skillConfigItem) {
			// The skill ids are separated by ';', and empty entries are skipped without using a
			// slot. An id that is missing from the table still uses a slot, so slot n always
			// matches the n-th non-empty id. int.Parse throws on an entry that is not a number.
			string[] skills = skinItemData.skillIds.Split(';');
			
			if (skillAndHp) {
				int skillConfigIndex = 0;
				foreach(string item in skills){
					if(item != string.Empty){
						
						if(skillConfigItem.ContainsKey (int.Parse(item))){
							SkillData tempData =  skillConfigItem[int.Parse(item)];	
							
							Transform skillIconTran = skillAndHp.transform.FindChild("skillicon" + (skillConfigIndex + 1));
							UILabel skillDesTem = skillDes.transform.Find("info"+ (skillConfigIndex + 1)).GetComponent<UILabel>();
							UILabel skillNameTem = skillDesTem.transform.Find("name").GetComponent<UILabel>();
							// When the skin has a weapon icon, the first slot shows the weapon's
							// icon and texts instead of the first skill's.
							if(skillConfigIndex == 0 && skinItemData.hasWiQiIcon()){
								skillIconTran.GetComponent<UISprite>().spriteName = skinItemData.wuqi_icon;
								skillDesTem.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weapon_content_des_" +skinItemData.wuqi_icon);
								skillNameTem.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weapon_content_title_" +skinItemData.wuqi_icon);
							}else{
								skillIconTran.GetComponent<UISprite>().spriteName = tempData.icon;
								skillDesTem.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_des_" +tempData.ContentID);
								skillNameTem.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_title_" +tempData.ContentID);
								
							}
							

						}

						skillConfigIndex++;
					}
				}
			}
		}
		

		heroSkin.spriteName = "char_" + skinItemData.skinId;
		SetSpriteSizeByType (skinItemData.spriteType, heroSkin);
		Color orig = heroSkin.color;
		heroSkin.color = new Color (1f, 1f,1f);
		showSkinData = skinItemData;
		heroName.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skin_name_" + showSkinItem.hero_id);
		// An owned skin shows either the sure button (not equipped) or the "in use" icon
		// (equipped); an unowned skin shows neither.
		bool isEquip = (showSkinData.id == Singleton<UserDataManager> .Instance.getSkinId());
		sureButton.gameObject.SetActive (showSkinItem.isHasHero() && !isEquip);
		selectedIcon.SetActive (showSkinItem.isHasHero () && isEquip);
		// The get, composite, description and piece widgets are hidden first, so only the branch
		// below can show them again.
		toGetButton.gameObject.SetActive (false);
		compositeButton.gameObject.SetActive (false);
		transform.Find ("Des").gameObject.SetActive (false);
		piece.SetActive (false);
		if (HeroSkinManager.GetHeroOrigin(skinItemData.id) == 6) {
			if(!showSkinItem.isHasHero ()){

				SkinHeroPieceDicItem tmpPiece = Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItem(skinItemData.id);
				
				int pieceId = 0;
				if (null != tmpPiece) {
					pieceId = tmpPiece.pieceId;
				}
				
				PropVarDataItem pieceItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId (pieceId);
				
				int pieceNum = 0;
				if (null != pieceItem) {
					pieceNum = pieceItem.propNum;
				} else {
					pieceNum = 0;
				}
				
				// With enough pieces only the composite button appears; otherwise the colored
				// "held/needed" progress and the get button appear. Either way the art is grayed
				// because the skin is not owned yet.
				if (pieceNum >= tmpPiece.pieceNum) {					
					compositeButton.gameObject.SetActive (true);
				}	
				else{
					pieceProgress.text = "[b12c08]" + pieceNum + "[04285d]/" + tmpPiece.pieceNum;//碎片进度
					piece.SetActive (true);	
					toGetButton.gameObject.SetActive(true);
				}
				
				UIManager.SetSpriteGray(heroSkin);	
				
				// For ids 201, 206 and 205 the get button is hidden while the related activity is
				// not available. If pieces are still short, a text saying how to obtain the skin
				// is shown instead.
				if (skinItemData.id == 201 && !Singleton<BoxEggActivityVarSystem>.Instance.IsDoubleEggOpen()) {
					toGetButton.gameObject.SetActive(false);
					if(pieceNum < tmpPiece.pieceNum){
						UILabel des = transform.Find ("Des").GetComponent<UILabel> ();
						des.text = Singleton<LanguageManager> .Instance.getLanguageByTID("login_activity_obtain_desc");
						des.gameObject.SetActive(true);
						
					}
					
				}
				
				if(Singleton<NianShouDataManager> .Instance.isAbsoluteEnd() && skinItemData.id == 206){
					toGetButton.gameObject.SetActive(false);
					if(pieceNum < tmpPiece.pieceNum){
						UILabel des = transform.Find ("Des").GetComponent<UILabel> ();
						des.text = Singleton<LanguageManager> .Instance.getLanguageByTID("login_activity_obtain_desc_nianshou");
						des.gameObject.SetActive(true);
						
					}
					
				}
				
				if(skinItemData.id == 205){
					AllActivityVarItem activityVarItem = Singleton<AllActivityVarSystem> .Instance.GetAllActivityVarItemOfKey(3);
					if(!activityVarItem.IsActivityOpen() && !activityVarItem.IsExchangeIsOpen()){
						toGetButton.gameObject.SetActive(false);
						if(pieceNum < tmpPiece.pieceNum){
							UILabel des = transform.Find ("Des").GetComponent<UILabel> ();
							des.text = Singleton<LanguageManager> .Instance.getLanguageByTID("login_activity_obtain_desc_19nyear");
							des.gameObject.SetActive(true);
							
						}
						
					}
					
				}

				
			}
		}
	}

	#region UI界面关闭
	/// <summary>
	/// ClearNew runs before the pop so the red-dot refresh reflects the cleared flags, and
	/// StartUIShow refreshes the currency display of the start screen underneath.
	/// </summary>
	public void ClosePanelLogic()
	{
		ClearNew ();
		UIManager.PopUI();
		StartUIShow ();
		Singleton<UserDataManager>.Instance.StartForceLogic("FOUI_HERO_CHOICE_FIRST_BACK",2);
		EventDispatcher.instance.InvokeEvent (EventNameList.eEventActivityEggBtnRefresh, null);
		Singleton<UserDataManager>.Instance.TrySyncNewEamil ();
	}
	/// <summary>
	/// Does nothing if the start UI is not open or has no LoginPanelManager.
	/// </summary>
	void StartUIShow(){
		GameObject ui = UIManager.GetUI (UIType.UI_Start);
		if (ui) {
			LoginPanelManager loginMan = ui.GetComponent<LoginPanelManager>();
			if(loginMan){
				loginMan.showGoldAndDiamondUI();
			}
		}
	}
	#region 确认人物的选择英雄
	/// <summary>
	/// Equips showSkinData; only when HeroSkinManager accepts it does the border move and the sure
	/// button change into the "in use" icon.
	/// </summary>
	public void SureButtonClick(GameObject obj){
		if(Singleton<HeroSkinManager>.Instance.setSelectHeroSkin (showSkinData.id, showSkinData.id)){
			RefreshHeadBorder ();
			sureButton.gameObject.SetActive(false);
			selectedIcon.SetActive (true);
		}
	}
	#endregion 处理人物选择	
	#region 被选中的英雄的边框效果
	/// <summary>
	/// lastSelectedHead may be null before the first confirmation, but lastClickedHead must not be.
	/// </summary>
	public void RefreshHeadBorder(){
		if(lastSelectedHead != null)
			lastSelectedHead.ChangeToNoSelected ();
		lastSelectedHead = lastClickedHead;
		lastSelectedHead.ChangeToSelected ();
	}
	#endregion 被选中的英雄的边框效果
	/// <summary>
	/// Destroys the head objects but leaves allHeroHead filled with them; InitHead empties the list
	/// later. Resetting lastHasHero makes the next head start at the grid origin, and the scroll
	/// view springs back to its start position.
	/// </summary>
	public void ClearHead(){
		for (int i = 0; i < allHeroHead.Count; i++) {
			Destroy (allHeroHead[i].gameObject);
		}
		FIRST_HEAD_POS = new Vector3(-70, 220, 0);//第一个
		lastHasHero = null;

		SpringPanel.Begin(headPosition,new Vector3(-66,9,0), 100);
	}
	#endregion UI界面关闭
	/// <summary>
	/// Type 0 uses tip layout 5 and any other type uses layout 6; both open the diamond store on
	/// button 1, and type 0 then switches it to the gold store.
	/// </summary>
	private void showBuyBoard(int type){//弹页
		UIClass uiClass = UIManager.CreateUI(UIType.UI_TeamSelectTips);
		TeamTipsSelected buyBoard = uiClass.obj.GetComponent<TeamTipsSelected>();
		InfocUtils.reportAdsArchive (AdsManager.AD_SENCE.SENCE_STORE_ByStore,4); 
		int sign = 5;
		UIType uiType = UIType.UI_GlodCoinStore;
		if (type == 0) {
			sign = 5;
			uiType = UIType.UI_DiamondStore;
		} else {
			sign = 6;
			uiType = UIType.UI_DiamondStore;
		}
		
		if (sign == 2) {
			buyBoard.Button_ok.gameObject.SetActive(false);
			buyBoard.Button_RtBy.gameObject.SetActive(true);
			buyBoard.Button_Cancel.gameObject.SetActive(true);
		}
		
		if (sign == 5){
			buyBoard.Button_ok.gameObject.SetActive(false);
			buyBoard.Button_ZJBuy.gameObject.SetActive(true);
			buyBoard.Button_Cancel.gameObject.SetActive(false);
			
			buyBoard.Button_FreeVido.gameObject.SetActive(false);
			buyBoard.Button_Confirm.gameObject.SetActive(false);
		}
		
		if (sign == 6) {
			buyBoard.Button_FreeVido.gameObject.SetActive (true);
			buyBoard.Button_RtBy.gameObject.SetActive (true);
			buyBoard.Button_ok.gameObject.SetActive (false);
		}
		if (buyBoard) {
			buyBoard.setTips(sign);
			buyBoard.setButtonCallback(delegate( int mode, int button) {
				if(button == 1) {
					UIManager.PopUI();//关闭掉弹页功能，确认进入商店功能
					UIClass ui = UIManager.CreateUI(uiType);
					StorePanelManager storeManager = ui.obj.GetComponent<StorePanelManager>();
					if(type == 0){
						storeManager.SetStoreType(UIType.UI_GlodCoinStore);
					}
				}
			});
		}
	}

	/// <summary>
	/// Offline, it only shows a tip. Otherwise the callback reports the request time and URL stored
	/// under the request key and then removes that timing entry. Only on success with code 0 does
	/// it close this panel and open the first-charge panel, passing the data and this panel's type.
	/// </summary>
	private void onClickFirstChargeBtn(GameObject obj)
	{
		UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_HERO_FIRSTPAY_ICON);
		if (!DeviceHelper.isNetworkReady())
		{
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak"),
		                                            new Vector3(0, Screen.height/10f*2, 0), false);
			return;
		}

		
		UIManager.showLoading(true,true);

		FirstChargeRewardUpLoadData uploadData = new FirstChargeRewardUpLoadData();
		uploadData.userId = Singleton<UserDataManager> .Instance.UserId;
		Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_FirstCharge, uploadData, (NetData netData)=>{
			Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_FirstCharge, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
			Singleton<NetManager> .Instance.RemoveRegisterHttpTime(netData._key);
			UIManager.showLoading(false,true);
			if(netData._isSuccess)
			{
				FirstChargeRewardRecvContent recvContent = LitJson.JsonMapper.ToObject<FirstChargeRewardRecvContent>(netData._data);
				if(recvContent.code == 0)
				{
					UIManager.PopUI();
					StartUIShow ();
					UIClass uiClass = UIManager.CreateUI(UIType.UI_FirstCharge);
					if (uiClass != null && uiClass.obj !=null)
					{
						UIFirstChargePanel chargePanel = uiClass.obj.GetComponent<UIFirstChargePanel>();
						if(chargePanel != null)
						{
							chargePanel.setDataToPanel(recvContent.data);
							chargePanel.setFromeUIType(UIType.UI_ChooseHeroPanel);
						}
					}
				}
			}
		});
	}


	//刷新英雄皮肤数据
	public void RefreshHeadData(){
		// ClearHead must run before InitHead because it resets the grid origin, and GetTagsHero
		// must run in between so the coroutine builds from the new list.
		ClearHead ();
		GetTagsHero ();
		InitHead ();
	}

	/// <summary>
	/// 清空new属性
	/// </summary>
	public void ClearNew(){
		// Clears the new flag on every hero and each of its skins. Since sortIndex ranks new
		// heroes second, the next sort no longer lifts them.
		List<HeroSkinSystem> heroSkinList = Singleton<HeroSkinManager>.Instance.skinSystemList;
		foreach (HeroSkinSystem system in heroSkinList) {
			system._new = false;
			foreach (HeroSkinNexusItem item in system.skinList) {
				item._new = false;
			}
		}
		
		EventDispatcher.instance.InvokeEvent (EventNameList.eEventRefreshSkinShopRedDot, null);
	}

	void CloseSkillDes(GameObject obj){
		skillDes.SetActive(false);//技能说明false
	}

	//皮肤商店
	private void OnSkinShop(GameObject obj){
		// This panel is popped before the skin panel opens, and SetFromUI tells that panel where
		// to return.
		ClearNew ();
		UIManager.PopUI();//实现相关关闭
		UIClass t =  UIManager.CreateUI (UIType.UI_ChooseSkinPanel);
		if (t != null) {
			ChooseSkinPanelManager chooseSkinPanelManager = t.obj.GetComponent<ChooseSkinPanelManager>();
			//新的皮肤获得显示
			chooseSkinPanelManager.setNewHeroInfo(null,false);//刷新页面
			chooseSkinPanelManager.SetFromUI(UIType.UI_ChooseHeroPanel);
		}
	}

	#region 年兽活动入口
	public void OnNianShouClick(GameObject obj)
	{
		// With the network up but sync not finished, the click does nothing; only a finished sync
		// sends the request, and its reply goes to OpenNianShouPanel.
		if (DeviceHelper.isNetworkReady())
		{
			UserSynchroizedType syncedType = Singleton<UserDataManager>.Instance.getUserSynchroizedType();
			// 同步成功，拉取同步数据
			if(syncedType == UserSynchroizedType.SynchronizedFinish)
			{
				GzTK.TKEvent("TKE_NIAN_SHOU_ICON_CLICK");
				UIManager.showLoading(true,true);
				JsonObject paramData = new JsonObject();
				
				string status = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Nian_Shou_Data, paramData,string.Empty,OpenNianShouPanel);
			}
		} else
		{
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"),
			                                            new Vector3(0, GameConfigs.height/10*2, 0), false);
			return;
		}
	}
	//打开年兽活动界面
	public void OpenNianShouPanel(NetData netData){
		// A null reply only hides the loading overlay; a nonzero code shows the no-network tip and
		// keeps this panel open.
		UIManager.showLoading (false, true);
		if (netData != null && netData._data != null) {
			SyncNianShouDataBase syncNianShouDataBase = LitJson.JsonMapper.ToObject<SyncNianShouDataBase>(netData._data);
			if(syncNianShouDataBase.code == 0){
				UIManager.PopUI();
				UIClass t = UIManager.CreateUI (UIType.UI_NianShouPanel);
				NianShouActivityPanel p = t.obj.GetComponent<NianShouActivityPanel>();
				p.SetData(syncNianShouDataBase.data);
			}else{
				Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"),
				                                            new Vector3(0, GameConfigs.height/10*2, 0), false);
				return;
			}
		}
	}

	#endregion 年兽活动入口
	//双倍活动入口
	public void OnDoubleDenierClick(GameObject obj){
		// Without cached activity data, it requests the data and lets BufferManager handle the
		// reply; otherwise it opens the panel at once, using the first activity item's id.
		if (BufferManager.doubleEgg == null) {
			GzTK.TKEvent (GzTK.TKE_1220_MAINPENAL_ACTIVITY_CLICK);
			UIManager.showLoading (true, true);
			JsonObject paramData = new JsonObject ();
			paramData.encode ("user", Singleton<UserDataManager> .Instance.UserId);
			BufferManager.popUI=true;
			string status = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Activity_data,paramData,string.Empty, BufferManager.OpenDoubleDenierLogic);
		} else {
			ActivityConstant.CurChooseActivityId = Singleton<UserDataManager> .Instance.GetActivityVarItems () [0].ActivityId;
			UIManager.PopUI ();
			UIManager.CreateUI (UIType.UI_DoubleDenierPanel);
		}
	}
	/// <summary>
	/// Copies each returned activity score onto the local item with the same activity id, then
	/// opens the panel for the first activity item. This assumes that item list is not empty.
	/// </summary>
	public void OpenDoubleDenierLogic(NetData netData){
		UIManager.showLoading(false, true);
		
		if(netData!=null && netData._data != null) {
			
			
			NewSyncActivityDataBase activityDataBase = LitJson.JsonMapper.ToObject <NewSyncActivityDataBase>(netData._data);
			if(activityDataBase.data != null){
				if(activityDataBase.data.activityList != null)
				{
					for (int j = 0; j < activityDataBase.data.activityList.Length; j++) {
						Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(activityDataBase.data.activityList[j].activityId).score = activityDataBase.data.activityList[j].score;
					}
					
					
				}
				
				
				ActivityConstant.CurChooseActivityId = Singleton<UserDataManager> .Instance.GetActivityVarItems () [0].ActivityId;
				UIManager.PopUI();
				UIManager.CreateUI (UIType.UI_DoubleDenierPanel);
			}
			
		}
	}

	/// <summary>
	/// 点击英雄头像切换
	/// </summary>
	/// <param name="skinId">Skin identifier.</param>
	public void clickHeroById(int skinId){
		// Selects every head whose data id matches, not just the first one.
		foreach (HeroHead tmpHero in allHeroHead) {
			if(tmpHero.heroData.id == skinId)
			tmpHero.BeSelected(gameObject);
		}
	}

	/// <summary>
	/// Only the first two entries of the returned array are used, as width and height.
	/// </summary>
	public void SetSpriteSizeByType(int spriteType, UISprite sprite){
		int[] v2wh = new int[4];
		v2wh = Singleton<HeroSkinManager>.Instance.GetSpriteWDByHero(spriteType);
		sprite.width = v2wh [0];
		sprite.height = v2wh [1];
	}
	
	/// <summary>
	/// 排序用于英雄皮肤界面(商店按钮的位置)
	/// </summary>
	/// <returns>The index.</returns>
	/// <param name="heroSkin">Hero skin.</param>
	public int sortIndex(HeroSkinSystem heroSkin){

		// Ranks a skin for the grid: the equipped skin is 0, a new one is 1, the buy types 6, 9,
		// 3, 7, 8 and 4 map to 2 to 7, and any other type is 8.
		int index = (-1);
		
		SkinItemConfig item = Singleton<HeroSkinManager>.Instance.getSkinItemConfig(heroSkin.hero_id);
		
		if (Singleton<UserDataManager> .Instance.getSkinId () == item.id) {
			return 0;
		}
		
		if (heroSkin._new) {
			return 1;
		}
		
		switch (item.buy) {
			
		case 6:
			index = 2;
			break;
		case 9:
			index = 3;
			break;
		case 3:
			index = 4;
			break;
		case 7:
			index = 5;
			break;
		case 8:
			index = 6;
			break;
		case 4:
			index = 7;
			break;
		default:
			index = 8;
			break;
		}
		return index;
		
	}
	
	#region 进入动物蛋界面
	public void OpenEggActivityPanelLogic(GameObject obj){
		// Any boxIsActive other than 1 shows the expired tip and keeps this panel open.
		if (Singleton<BoxEggActivityVarSystem>.Instance.boxIsActive != 1) {
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("board_expired_tips"),
			                                            new Vector3(0, GameConfigs.height/10*2, 0), false);
			return;
		}
		UIManager.PopUI ();

		StartUIShow ();
		UIManager.CreateUI(UIType.UI_ActivityEggPanel);
	}
	#endregion 进入动物蛋界面

	public void SetChoosePet(){

		// An empty model name from Lua means no pet is chosen, so the placeholder sprite is shown
		// and the pet skill and model click area are hidden.
		string modelName = LuaFramework.Util.CallMethod ("PetDataDicSystem", "GetChoosePetModelName", new object[0])[0].ToString();
		if (modelName == string.Empty) {
			transform.Find ("petSetting/petSp").gameObject.SetActive (true);
			transform.Find ("petSetting/petGo").gameObject.SetActive (false);

			petSkill.gameObject.SetActive (false);
			petModelCollider.SetActive (false);
		} else {
			// The old model is destroyed first so only one child named "model" exists, which is
			// the name destroyPetModel looks for.
			destroyPetModel();
			transform.Find ("petSetting/petSp").gameObject.SetActive (false);
			transform.Find ("petSetting/petGo").gameObject.SetActive (true);
			GameObject goOfPetModel = Resources.Load<GameObject>("player/pet/"+modelName);
		
			GameObject model = NGUITools.AddChild (transform.Find("petSetting/petGo").gameObject, goOfPetModel);
			model.layer = LayerMask.NameToLayer ("UI");
			// Layer 5 is Unity's built-in UI layer, so the model's children match the layer set on
			// the root just above.
			NGUITools.SetChildLayer (model.transform, 5);
			model.name = "model";

			int skillIdInPet = UnityLuaTools.getIntValueOfLua ("PetDataDicSystem", "GetCurChoosePetSkillId", new object[0]);
			SkillData skillDat = LoadSkill.GetCurSkillConfig (skillIdInPet - 10000);
			Debug.LogError ("skillData.icon=="+skillDat.icon);
			petSkill.spriteName = skillDat.icon;
			petSkill.gameObject.SetActive (true);

			// The pet skill description starts hidden; the click handlers from InitComponent show
			// it and hide it.
			petSkillDes.gameObject.SetActive (false);
			UILabel skillDesTem = petSkillDes.transform.Find ("info1").GetComponent<UILabel>();
			UILabel skillNameTem = skillDesTem.transform.Find ("name").GetComponent<UILabel>();
			skillDesTem.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_des_" +skillDat.ContentID);
			skillNameTem.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_title_" +skillDat.ContentID);


			petModelCollider.SetActive (true);
		}

	}
	public void destroyPetModel(){
		// Only the child named "model" created by SetChoosePet is removed; the petGo container
		// stays.
		Transform modelTran = transform.Find ("petSetting/petGo").Find("model");
		if (modelTran != null) {
			Destroy (modelTran.gameObject);
		}
	}

	public void popUIOfShowThis(){
		SetChoosePet ();
	}

	public void petModelLogic(GameObject go){
		Debug.LogError ("点击小跟班");

		Singleton<AdsManager>.Instance.showLoginVideo (false);
	}
}
