/*
 * Runs the 5v5 pre-match screen. It shows five team slots, a grid of unlocked skins the local
 * player can pick from, and a ten-second countdown once an opposing team is found. Awake builds
 * the slot list, Start finds the labels and buttons, fills the skin grid and draws the team, and
 * Update then reads the team manager's state every frame. Team slots are redrawn every half second
 * from the manager's member list, and the local player's slot is drawn differently from the
 * others. States for return, cancel or end pop this screen and open another UI, and each is
 * handled once through a flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System ;


public class Team5V5PreManager : MonoBehaviour {

	/// <summary>
	/// Parent under which one skin item prefab is added per unlocked skin; when it is unset, the
	/// skin grid is not built at all.
	/// </summary>
	public GameObject gridRoot;
	// 自己
	public GameObject Player1;
	// 队友1
	public GameObject Player2;
	// 队友2
	public GameObject Player3;
	// 队友3
	public GameObject Player4;
	// 队友4
	public GameObject Player5;
	
	// 自己
	private GameObject mPlayer;
	//List
	private List<GameObject> mPlayerList;
	
	/// <summary>
	/// Every skin item added to the grid, kept so drag scrolling can be enabled once there are more
	/// than twelve.
	/// </summary>
	private List<GameObject> skinItemsList = new List<GameObject>(); 
	
	/// <summary>
	/// Seconds since the last team redraw; it is reset to zero each time it passes half a second.
	/// </summary>
	private float passingTime = 0;
	
	//是不是本地选择了skin，是就刷新自己的
	private bool isMainSkinLocalSelect = false;
	//倒计时
	private bool isStartCountDown = false;
	//是否倒计时结束
	private bool isCounDownOver = false;
	/// <summary>
	/// Seconds since this screen began updating; the cancel button appears once this passes ten
	/// while pairing against an enemy team.
	/// </summary>
	private float canCanelPair = 0;
	private bool isCanCancel = false;
	/// <summary>
	/// Set on the first frame a return, mate-pairing or cancel state is seen, so the switch back to
	/// the team panel happens only once.
	/// </summary>
	private bool isReturnPairMember = false;
	private bool isEndHandled = false;
	
	// 倒计时数字
	private UILabel fronTime;
	private UILabel backgroundTime;
	
	//等待动画
	private Transform battleWait ;
	
	// 等待文字
	private Transform mBattleWait;
	//倒计时文字
	private Transform mBattleCountDown;

	private GameObject closeButton;

	private GameObject mAvatorMe;

	private GameObject mSelectSkillItem;

	/// <summary>
	/// Unlocked skins shown in the grid, a subset of localSkinList, which holds every configured
	/// skin and is the list that lookups by id search.
	/// </summary>
	private List<SkinItemConfig> skinListCoinfigData;
	private List<SkinItemConfig> localSkinList;

	/// <summary>
	/// Once set, pairEnemyTeamTime stops growing; it is set when the countdown state first appears
	/// and the elapsed time is reported.
	/// </summary>
	private bool isReportPairEnemyTeamTime = false;
	private float pairEnemyTeamTime = 0;

	private bool haveBuffered = false;//是否已经缓存过了
	private List<FightPlayerBuffer> playerBuffer = new List<FightPlayerBuffer>();//对手队伍缓存

	void Awake(){
		// initData runs in Awake so mPlayerList exists before Start draws the team.
		initData () ; 
	}
	
	void Start () {
		// initView must come first because Update and the countdown use the button and labels it
		// finds; setSkinListViewData then loads localSkinList, which updateTeamData needs to
		// resolve skin ids.
		initView();
		setSkinListViewData();//初始化SkinList
		updateTeamData();
		passingTime = 0;
	}
	
	
	void initView()
	{
		battleWait = transform.FindChild("scaleContainer").FindChild("bg").FindChild("Label_Wait");
		
		mBattleCountDown = transform.FindChild("scaleContainer").FindChild("bg").FindChild("Label_Time");
		
		fronTime = mBattleCountDown.FindChild("time").GetComponent<UILabel>();
		
		backgroundTime = mBattleCountDown.FindChild("time").FindChild("time_bg").GetComponent<UILabel>();
		
		closeButton = transform.FindChild("scaleContainer").FindChild("Return").gameObject;
		UIEventListener.Get(closeButton).onClick = onCancelPair;

		UILabel title = transform.FindChild("scaleContainer").FindChild("bg").FindChild("Label_Title").GetComponent<UILabel>();
		title.text = Singleton<LanguageManager>.Instance.getLanguageByTID("team_play");

		mBattleWait = transform.FindChild("scaleContainer").FindChild("bg").FindChild("Label_Wait");
		mBattleWait.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("matching_5v5");
		
		mBattleCountDown = transform.FindChild("scaleContainer").FindChild("bg").FindChild("Label_Time");
		mBattleCountDown.GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("matching_complete");

	}
    
	
	void initData(){
		// Slot order follows the team manager's member order: member i is drawn into
		// mPlayerList[i].
		mPlayerList = new List<GameObject> () ; 
		mPlayerList.Add (Player1) ; 
		mPlayerList.Add (Player2) ; 
		mPlayerList.Add (Player3) ; 
		mPlayerList.Add (Player4) ; 
		mPlayerList.Add (Player5) ; 
	}
	
	// Update is called once per frame
	void Update () {
		// This timer runs from the first frame whatever the state, so if enemy pairing begins
		// after ten seconds the button shows at once.
		canCanelPair += Time.deltaTime;
		if(Singleton<Team5v5Manager>.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_Pairing_Enemy && canCanelPair > 10.0f && !isCanCancel)
		{
			isCanCancel = true;
			//显示取消的按钮
			closeButton.SetActive(true);
		}
		
		// The team manager's update is driven by this screen's frame loop, before its state is
		// read below.
		Singleton<Team5v5Manager>.Instance.update();
		
		passingTime += Time.deltaTime;
		// Redraws the team roughly twice a second rather than every frame.
		if (passingTime > 0.5f ) {
			updateTeamData();
			passingTime = 0 ;
		}

		if (!isReportPairEnemyTeamTime) {
			pairEnemyTeamTime += Time.deltaTime;
		}




		// StartCountDown is called every frame while in this state, but its own flag lets the
		// coroutine start only once; the cancel button is hidden for the rest of the match setup.
		if (Singleton<Team5v5Manager>.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_CountDown) {
			if (!isReportPairEnemyTeamTime) {
				isReportPairEnemyTeamTime = true;
				//上报匹配的时间
				UmengUtils.m_builder.SendMessageByID(GAEventType.MATCH_5v5_OTHER_TEAM_TIME,pairEnemyTeamTime.ToString("f2"));
			}
			closeButton.SetActive(false);
			StartCountDown();
			
		}
		
		if (!isReturnPairMember) {
			if (Singleton<Team5v5Manager>.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STARE_RETURN_Concentrate
			    
			    || Singleton<Team5v5Manager>.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_Pairing_Mate
			    || Singleton<Team5v5Manager>.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STARE_CancelPair) {
				//弹回组队界面隐藏TIPS框
				isReturnPairMember = true;
				// Pops run in this order so a cancel tips dialog left on top is removed before the
				// pre-match screen beneath it.
				if(UIManager.GetStackTopUIType() == UIType.UI_TeamSelectTips)
				{
					UIManager.PopUI();
				}
				if(UIManager.GetStackTopUIType() == UIType.UI_Team5V5Pre)
				{
					UIManager.PopUI();
				}
                
				
				// After popping, the team panel is opened and a one-time tip tells the player
				// someone left.
				UIManager.CreateUI(UIType.UI_Team5V5Panel);
				Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("other_player_leave_tips"),new Vector3(0,GameConfigs.height/10*2,0));
				
			}
		}
		// Guarded by a flag, so this runs only once when the state becomes End.
		if(!isEndHandled && Singleton<Team5v5Manager>.Instance.Team_State == Team5v5Manager.TEAM_STATE.TEAM_STATE_End){
			isEndHandled = true;
			// Loading is hidden first, since the countdown end or a cancel request may have shown
			// it.
			UIManager.showLoading(false, true);
			if(UIManager.GetStackTopUIType() == UIType.UI_TeamSelectTips)
			{
				UIManager.PopUI();
			}
			if(UIManager.GetStackTopUIType() == UIType.UI_Team5V5Pre)
			{
				UIManager.PopUI();
			}
			UIManager.CreateUI(UIType.UI_Start);
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("end_of_5v5_tips"),new Vector3(0,GameConfigs.height/10*2,0));
		}
		
	}
	
	
	/// <summary>
	/// Members are matched to slots by list position; the member whose userId equals the local
	/// user's is drawn as the main player and also sets mPlayer, which refreshMainAvator relies on.
	/// The list is expected to hold at most five members, one per slot.
	/// </summary>
	void updateTeamData(){
		List<TeamMemModel> list = Singleton<Team5v5Manager>.Instance.getTeamMembers();

		for (int i = 0,length = list.Count; i < length; i++) {
			if(list[i].userId != Singleton<UserDataManager>.Instance.UserId)
			{
				refreshTeamSkin(i,list[i]);
			}else{
				//是自己
				mPlayer = mPlayerList[i];
				setMainPlayerUI(list[i]);
			}
		}	
		
	}

	/// <summary>
	/// Only the first call stores anything; later calls do nothing because haveBuffered stays true.
	/// Each member's headId is saved as the border id under a fixed key.
	/// </summary>
	public void SavePlayerBuffer(Dictionary<int,TeamMemModel> dic){

		if (haveBuffered == false) {
			// other player
			if (Debugger.ifLog) {
				Debugger.LogError("缓存玩家数据！！");
			}
			foreach(KeyValuePair<int,TeamMemModel> item in dic){  
				FightPlayerBuffer tpb = new FightPlayerBuffer();
				tpb.userId = item.Value.userId;
				tpb.borderId = item.Value.headId;

				playerBuffer.Add(tpb);
				
			}
			FightPlayerBufferManager.Instance.SaveBuffer(playerBuffer,"TEAM5v5_BUFFER_KEY");
			haveBuffered = true;
		}

	}

	
	/// <summary>
	/// The local slot swaps the plain avatar for avator_me, shows char_bg and tints the name blue.
	/// The model's skin is applied only while no skin has been picked locally, so the half-second
	/// refresh does not undo a click.
	/// </summary>
	void setMainPlayerUI(TeamMemModel model)
	{
        mAvatorMe = mPlayer.transform.FindChild("avator_me").gameObject;
        GameObject avator = mPlayer.transform.FindChild("avator").gameObject;
        mAvatorMe.SetActive(true);
        avator.SetActive(false);
		if(!isMainSkinLocalSelect)
			refreshMainAvator(model.skinId.ToString ());
        GameObject mCharBg = mPlayer.transform.FindChild("char_bg").gameObject;
        mCharBg.SetActive(true);
        UILabel mName = mPlayer.transform.FindChild("Label_Name").GetComponent<UILabel>();
        mName.color = new Color(0, 0.58f, 1, 1);
        mName.text = model.nick;
	}
	
	/// <summary>
	/// avatorId is a skin config id as text; an unknown id leaves the avatar unchanged. Unlike
	/// teammate slots, the border comes from the local user's current border setting, not from the
	/// member model.
	/// </summary>
	private void refreshMainAvator(string avatorId){
		SkinItemConfig info = getSkinItemConfigByName(avatorId);
		if(info == null){
			return;
		}
		
		
		// mAvatorMe is null until setMainPlayerUI has found the local player, so a click before
		// then only stores the choice.
		if(mAvatorMe!=null){
			UISprite sprite = mAvatorMe.GetComponent<UISprite>();
			UISprite borderSprite = mPlayer.transform.Find("border").GetComponent<UISprite>();
			GzLoadAtlasManager.Instance.SetHeadSprite(sprite,string.Format("char_{0}",info.skinId),"heroHead");
			int borderId = Singleton<UserDataManager>.Instance.GetCurSelectBorder();
			GzLoadAtlasManager.Instance.SetSpriteByBorderId(borderSprite,borderId);
		}
	}
	
	
	/// <summary>
	/// Draws a teammate slot; the local mPlayer here shadows the field, so the main player's slot
	/// is untouched. An unknown skin id falls back to the char_0 head and leaves the border as it
	/// was.
	/// </summary>
	void refreshTeamSkin(int index,TeamMemModel model)
	{
		GameObject mPlayer = mPlayerList[index];
		GameObject avator = mPlayer.transform.FindChild("avator").gameObject;
		UISprite sprite = avator.GetComponent<UISprite>();
		UISprite borderSprite = mPlayer.transform.FindChild("border").GetComponent<UISprite>();

		SkinItemConfig info = getSkinItemConfigByName(model.skinId.ToString());
		if (info != null) {
			GzLoadAtlasManager.Instance.SetHeadSprite(sprite,string.Format("char_{0}",info.skinId),"heroHead");
            GzLoadAtlasManager.Instance.SetSpriteByBorderId(borderSprite, model.headId);
		} else {//默认
            GzLoadAtlasManager.Instance.SetHeadSprite(sprite, "char_0", "heroHead");
		}

        UILabel mName = mPlayer.transform.FindChild("Label_Name").GetComponent<UILabel>();
        mName.text = model.nick;
	}
	
	
	
	
	/// <summary>
	/// Builds the filtered list only on the first call. Skins with an empty skinId get no item, but
	/// their index still counts toward the row colouring below.
	/// </summary>
	private void setSkinListViewData(){
		//整理数据
		if (skinListCoinfigData == null) {
			skinListCoinfigData = new List<SkinItemConfig> ();
			localSkinList = ConditionManager.Instance.getSkinConfigItem ();
			for (int i = 0; i < localSkinList.Count; i++) {
				if (UserDataManager.Instance.getIsUnlockSkinId (localSkinList [i].id)) {
					skinListCoinfigData.Add (localSkinList [i]);
				}
			}
		}
	
		if (gridRoot) {
			bool addOdd = true;
			bool isAddColorItem = false;
			for (int i = 0, length = skinListCoinfigData.Count; i < length; i++) {
				SkinItemConfig config = skinListCoinfigData [i];
				if(string.IsNullOrEmpty(config.skinId))
				{
					continue;
				}
				// 创建Grid
				GameObject skinItem = NGUITools.AddChild (gridRoot, Resources.Load ("prefab/Skins/item_skill") as GameObject);
				// The item name holds the config id, which the click handlers parse back with
				// int.Parse and use for lookups.
				skinItem.name = config.id.ToString ();

				// The skin currently stored for the user starts out highlighted.
				if(UserDataManager.Instance.getSkinId() == config.id)
				{
					mSelectSkillItem=skinItem;
					skinItem.transform.FindChild("herosprite").FindChild("Select").gameObject.SetActive(true);
				}
				//获取英雄头像，并设置
				UISprite headIcon = skinItem.transform.FindChild ("herosprite").GetComponent<UISprite > (); 
				if (headIcon) {
					if (config.id == 203) {						
						headIcon.spriteName = "specialAngle";
						headIcon.MakePixelPerfect ();
					} else {
						
						headIcon.spriteName = string.Format ("char_{0}", config.skinId);
					}
				}
				
				//设置技能图标：加武器皮肤判断
				Transform heroSprite = skinItem.transform.FindChild ("herosprite");
				if(!string.IsNullOrEmpty(config.skillIds)){
					string [] array = config.skillIds.Split(';');
					for(int j=0;j<array.Length;j++){
						string skillId = array[j];
						
						// Slots fill from the highest number down: for skillIds "11;12;13", 11
						// goes to Button_skills3, 12 to Button_skills2 and 13 to Button_skills1.
						Transform skillIcon = heroSprite.FindChild ("Button_skills"+(array.Length-j));
						skillIcon.gameObject.SetActive(true);

						UISprite skilliconSprite = skillIcon.GetComponent<UISprite >();
						
						int skillIdInt = int.Parse (skillId);
						// The first skill shows the weapon icon instead when the config has one.
						if (j == 0 && config.hasWiQiIcon ()) {
							skilliconSprite.spriteName = config.wuqi_icon; 
						} else {
							skilliconSprite.spriteName = SkillManager.Instance.m_SkillList [skillIdInt].icon; 															
						}
						// The icon is renamed to the skill id so OnSkillNoticeClick can recover it
						// from the clicked object.
						skillIcon.gameObject.name = skillIdInt.ToString();
						UIEventListener.Get(skillIcon.gameObject).onClick = OnSkillNoticeClick;
					}
				}
				
				UISprite bgSprite = skinItem.transform.FindChild("herosprite").FindChild("bg").GetComponent<UISprite>();
				// Colours alternate within each group of four, and each new group flips the
				// starting colour: indices 0 to 3 go dark, light, dark, light, 4 to 7 go light,
				// dark, light, dark, and 8 starts dark again.
				if(i%4==0)
				{
					isAddColorItem = addOdd;
					addOdd = !addOdd;
				}
				if(isAddColorItem)
				{
					bgSprite.color = new Color(0.69f,0.81f,1f,1f);
					isAddColorItem = false;
				}else
				{
					bgSprite.color = new Color(0.86f,0.91f,0.99f,1f);
					isAddColorItem = true;
				}
				
				UIEventListener.Get (skinItem).onClick = OnSkillItemClick;
				skinItemsList.Add (skinItem);
			}

			// With more than twelve items, drag scrolling is enabled on each one; otherwise the
			// prefab's own UIDragScrollView setting is kept.
			if (skinItemsList.Count > 12) {
				for (int i =0; i < skinItemsList.Count ; i++) {
					UIDragScrollView go = skinItemsList[i].GetComponent<UIDragScrollView>();
					go.enabled = true;
				}
			}
		}
	}
	
	

	/// <summary>
	/// Clicks are ignored once the countdown has finished or when the selected item is clicked
	/// again. Otherwise the highlight moves, the main avatar is redrawn, and the chosen id and its
	/// skin resource id are stored; isMainSkinLocalSelect stops team refreshes from overwriting the
	/// avatar.
	/// </summary>
	public void OnSkillItemClick(GameObject skillObject){
		if(isCounDownOver)
		{
			Debugger.Log("OnSkillItemClick countdown over");
			return;
		}
		
		if(mSelectSkillItem != null && mSelectSkillItem.name == skillObject.name)
		{
			Debugger.Log("has select this skill: " + skillObject.name);
			return;
		}
		
		//取消上一个Item的选中状态
		if(mSelectSkillItem != null){
			mSelectSkillItem.transform.FindChild("herosprite").FindChild("Select").gameObject.SetActive(false);
		}
		mSelectSkillItem = skillObject;
		mSelectSkillItem.transform.FindChild("herosprite").FindChild("Select").gameObject.SetActive(true);
		
		isMainSkinLocalSelect = true;
		refreshMainAvator(skillObject.name);
		Singleton<UserDataManager> .Instance.setSkinId (int.Parse (skillObject.name));
		
		SkinItemConfig skinConfig = getSkinItemConfigByName(skillObject.name);
		if (skinConfig != null) {
			Singleton<UserDataManager> .Instance.SetSkinResID(int.Parse (skinConfig.skinId));
		}
		
		string skinID = "skin_" + skillObject.name;
		UmengUtils.m_builder.SendMessageByID(GAEventType.SELECT_5V5_ROLE,skinID);
	}
	
	
	
	/// <summary>
	/// Shows a one-second description popup for a skill icon, ignoring empty names and "-1". The
	/// skin config comes from the icon's grandparent, the skin item named by config id; if this is
	/// the skin's first skill and the skin has a weapon icon, the weapon description is shown
	/// instead.
	/// </summary>
	public void OnSkillNoticeClick(GameObject skillObj){
		Debugger.Log("kai OnSkillNoticeClick: "+ skillObj);
		if (string.IsNullOrEmpty(skillObj.name)) {
			return;
		}
		
		if (skillObj.name == "-1") {
			return;
		}
		int skillID = int.Parse (skillObj.name);
		int skillContentID = Singleton<SkillManager>.Instance.m_SkillList [skillID].ContentID;
		SkinItemConfig skinConfig = getSkinItemConfigByName(skillObj.transform.parent.parent.name);
		
		string [] array = skinConfig.skillIds.Split(';');
		
		string content = Singleton<LanguageManager>.Instance.getLanguageByTID ("skill_content_des_" + skillContentID);
		if (skinConfig.hasWiQiIcon () && array[0] == skillID.ToString()) {
			content = Singleton<LanguageManager>.Instance.getLanguageByTID ("weapon_content_des_" + skinConfig.wuqi_icon);
		}
		
		Transform noticeView = skillObj.transform.parent.FindChild("notice");
		Transform noticeLab = noticeView.FindChild("Label");
		noticeLab.GetComponent<UILabel>().text = content;
		noticeView.gameObject.SetActive(true);
		StartCoroutine(SetNoticeDismiss(noticeView));
	}
	
	
	
	/// <summary>
	/// Each click starts its own timer, so after two quick clicks the popup hides one second after
	/// the first.
	/// </summary>
	IEnumerator SetNoticeDismiss(Transform noticeView)
	{
		yield return new WaitForSeconds(1.0f);
		noticeView.gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// Compares against the id, not skinId, of every configured skin, locked ones included; returns
	/// null when the list is not loaded, empty, or has no match.
	/// </summary>
	private SkinItemConfig getSkinItemConfigByName(string name){
		if (localSkinList != null && localSkinList.Count > 0) {
			for (int i = 0;i < localSkinList.Count; i++) {
				SkinItemConfig config = localSkinList [i];
				if (name == config.id.ToString ()) {
					return config;
				}
			}
		}
		return null;
	}
	
	
	//取消配对
	public void onCancelPair(GameObject obj)
	{
        // Opens a confirm dialog; button 0 closes it with no request, and any other button asks
        // the team manager to quit and shows loading until quitPairResult is called.
        Debugger.Log("onCancelPair");
		UIClass uiClass = UIManager.CreateUI(UIType.UI_TeamSelectTips);
		TeamTipsSelected tipsSelected = uiClass.obj.GetComponent<TeamTipsSelected>();
		tipsSelected.setTips(2);
		tipsSelected.setButtonCallback((int mode,int button) => {
            if(button == 0)
                return;
            // 上报玩家取消组队匹配
            Singleton<Team5v5Manager>.Instance.quitTeam(quitPairResult);
            UIManager.showLoading(true, true);
            
		});
		
		
		
	}
	
	private void quitPairResult(bool bSuccess,Team5v5Manager.ERROR_CODE code)
	{
		// Hides loading in both cases. On success, matching is switched off, this screen is
		// replaced with the start screen and the team manager is reset; on failure only the error
		// code is logged and the player stays here.
		UIManager.showLoading(false, true);
		if(bSuccess)
		{
			Debugger.Log("cancelPairResult success");
			UmengUtils.m_builder.SendMessageByID(GAEventType.MATCH_OTRER_TEAM_5v5_CANCEL);
			Singleton<Team5v5Manager>.Instance.StartPair = false;
			if(UIManager.GetStackTopUIType() == UIType.UI_Team5V5Pre)
			{
				UIManager.PopUI();
			}
			UIManager.CreateUI(UIType.UI_Start);
			Singleton<Team5v5Manager>.Instance.reset();
		}else
		{
			Debugger.Log("cancel pair fail code is " + code);
		}
	}
	
	void OnDestroy()
	{
		StopCoroutine (CountDown());
		// Clears the atlas buffer used by the head and border sprite calls above.
		GzLoadAtlasManager.Instance.ClearAtalasBuffer();
	}
	
	
	
	
	void StartCountDown()
	{
		// Keeps the per-frame calls from Update from starting more than one countdown.
		if(isStartCountDown)
		{
			return;
		}
		
		isStartCountDown = true;
		
		Debugger.Log("kai start CountDown");
		StartCoroutine(CountDown ());
	}
	
	
	IEnumerator CountDown()
	{
		// Each number shows after a one-second wait, so 10 appears at about one second and 1 at
		// about ten, and the wait label is swapped for the countdown when 10 shows. After 1,
		// isCounDownOver blocks skin changes; one second later the countdown hides and loading
		// shows, about eleven seconds in total.
		UILabel fronTime = mBattleCountDown.FindChild("time").GetComponent<UILabel>();
		UILabel backgroundTime = mBattleCountDown.FindChild("time").FindChild("time_bg").GetComponent<UILabel>();
		
		int countDown = 10;
		
		for(int i = countDown; i > 0; i --)
		{
			yield return new WaitForSeconds(1.0f);
			
			fronTime.text = i.ToString();
			backgroundTime.text = i.ToString();
			
			if(i == countDown)
			{
				battleWait.gameObject.SetActive(false);
				mBattleCountDown.gameObject.SetActive(true);
			}
			
			if(i == 1)
			{
				//标记配对倒计时已经完成
				isCounDownOver = true;
				yield return new WaitForSeconds(1.0f);
				//倒计时结束隐藏此页面
				mBattleCountDown.gameObject.SetActive(false);
				UIManager.showLoading(true, true);
			}
		}
		
	}
	
}
