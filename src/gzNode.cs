/*
 * Runs an in-game debug panel: a toggle button opens a paged menu of test modes, and four shared
 * action buttons are relabelled and rerouted to match the chosen mode. The chosen mode is held in
 * functionTypeIndex, which indexes funTypeName and drives two switches. refreshAllBtn sets the
 * labels and visibility of fun1..fun4, and funLogic sends a click on button 0..3 to that mode's
 * handler. Handlers call singletons, static helpers or Lua functions and mostly log the result.
 * Several then re-run their mode's init method so the labels show the new state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class gzNode : MonoBehaviour
{
	public const bool testAD = true;

	/// <summary>
	/// Mode ids run from 0 to 18 with no gaps, so each one is also the index of its display name in
	/// funTypeName. Both refreshAllBtn and funLogic switch on them. Mode 0 is the "no mode" state,
	/// and the close button returns to it.
	/// </summary>
	public const int FTI_NULL = 0;
	public const int FTI_PROTOCOL = 1;
	public const int FTI_USER_ID = 2;
	public const int FTI_TEST_JIGUANGQIANG = 3;
	public const int FTI_TALKINGDATA_TEST = 4;
	public const int FTI_AD_TEST = 5;
	public const int FTI_AD_MESSAGE = 6;
	public const int FTI_TEST_INFOC = 7;
	public const int FTI_TEST_HTTP = 8;
	public const int FTI_TEST_5V5 = 9;
	public const int FTI_BATTLE_LOGIC = 10;
	public const int FIT_PROTOCOL_63 = 11;
	public const int FIT_CLEAR_CONFIG_BUFFER = 12;
	public const int FIT_TOUTIAO_RATIO = 13;
	public const int FIT_STREAMING_TEST = 14;
	public const int FIT_LUA = 15;
	public const int FIT_TEST_CHINA_USER = 16;
	public const int FIT_TEST_AD = 17;
	public const int FIT_PET = 18;

	/// <summary>
	/// Public and never read in this class.
	/// </summary>
	public bool isShow;
	public GameObject testButton;
	public UILabel lbl;
	public GameObject lblBg;
	public GameObject groupOb;
	/// <summary>
	/// Gate for loopUpdateLogic. This class never assigns it, so the periodic refresh stays off
	/// unless something outside sets it.
	/// </summary>
	public bool isLoopLogic;
	public float time;

	/// <summary>
	/// Seconds between loopUpdateLogic calls, and also the delay before the first call. It is read
	/// once in Start, so changing it later has no effect.
	/// </summary>
	public int loopTime = 10;
	GameObject alphaObj;

	public float alphaValue = 0.7f;

	private GameObject fun1;
	private GameObject fun2;
	private GameObject fun3;
	private GameObject fun4;
	/// <summary>
	/// Currently selected mode (one of the FTI_/FIT_ constants). It is written only by funPageFun.
	/// </summary>
	private int functionTypeIndex;

	public UILabel funTypeLbl;

	/// <summary>
	/// Nineteen names, one per mode id. Entry 0 belongs to mode 0 and never appears as a menu item,
	/// because page slots start at index 1.
	/// </summary>
	string[] funTypeName = new string[]{"功能","协议","帐号","技能","TD","广告","测广告","测infoc","cdn","5v5","battle","协议63","清缓存","头条机率"
		,"stream","lua","用户","测广告","小跟班" };

	public GameObject reporter;

	/// <summary>
	/// Zero-based menu page. funPageFun keeps it between 0 and getMaxPage()-1.
	/// </summary>
	public int curPageIndex = 0;

	/// <summary>
	/// Number of mode slots per menu page. Page buttons fun1..fun6 show modes, and fun7..fun9 act
	/// as previous, close and next.
	/// </summary>
	private int onePageCount = 6;

	public bool showFun = false;

	public GameObject funPagePanel;

	public List<GameObject> funPageList = new List<GameObject>();

	/// <summary>
	/// Pet id used by the pet test mode. funLogicOfPet keeps it within 4000..4020.
	/// </summary>
	public int petID = 4000;

	/// <summary>
	/// The child objects looked up here must exist under this transform, because Find returning
	/// null makes the following .gameObject throw. initFunPage must run before the first toggle,
	/// since testButtonLogic uses funPagePanel.
	/// </summary>
	void Start ()
	{
		Singleton<GzChannelCdnSupportManager>.Instance.getChannelList();

		testButton = transform.Find ("testLogin").gameObject;
		lblBg = transform.Find("bg").gameObject;
		lbl = lblBg.transform.Find("Label").GetComponent<UILabel>();

		UIEventListener.Get(testButton.gameObject).onClick = testButtonLogic;

		groupOb = transform.Find("buttongroup").gameObject;

		fun1 = groupOb.transform.Find("fun1").gameObject;
		fun2 = groupOb.transform.Find("fun2").gameObject;
		// The first call happens loopTime seconds after Start and then repeats at the same
		// interval. The method does nothing while isLoopLogic is false.
		InvokeRepeating("loopUpdateLogic",(float)loopTime,(float)loopTime);
		fun3 = groupOb.transform.Find("fun3").gameObject;
		fun4 = groupOb.transform.Find("fun4").gameObject;

		UIEventListener.Get(fun1).onClick = fun1Click;
		UIEventListener.Get(fun2).onClick = fun2Click;
		UIEventListener.Get(fun3).onClick = fun3Click;
		UIEventListener.Get(fun4).onClick = fun4Click;

		initFunPage ();
	}

	/// <summary>
	/// Collects the nine page buttons fun1..fun9 in order and routes them all to funPageFun. List
	/// position p therefore holds the button named fun(p+1).
	/// </summary>
	public void initFunPage()
	{
		funPagePanel = transform.Find ("testLogin/functionList").gameObject;
		funPageList.Clear ();
		GameObject fun = null;
		for (int i = 1; i <= 9; i++)
		{
			fun = transform.Find ("testLogin/functionList/fun" + i).gameObject;
			funPageList.Add (fun);
			UIEventListener.Get(fun).onClick = funPageFun;
		}
	}

	/// <summary>
	/// The button's role comes from the last character of its name, so this depends on single-digit
	/// names fun1..fun9. For digits 1..6 the selected mode is onePageCount*curPageIndex+digit. For
	/// example, on page 1 the digit 3 gives 6*1+3 = 9, the 5v5 mode. That matches the label
	/// refreshPageInfo puts on that slot.
	/// </summary>
	public void funPageFun(GameObject go)
	{
		int index = int.Parse (go.name.Substring (go.name.Length - 1, 1));
		UnityEngine.Debug.Log ("点击的是" + index);
		switch (index)
		{
		case 7:
			curPageIndex --;
			if (curPageIndex <= 0)
			{
				curPageIndex = 0;
			}
			refreshPageInfo ();
			break;
		// Close: mode 0 hides both the action group and the menu through refreshFunButtonLogic.
		case 8:
			showFun = false;
			functionTypeIndex = 0;
			refreshFunButtonLogic ();
			break;
		case 9:
			curPageIndex ++;
			if (curPageIndex >= getMaxPage ())
			{
				curPageIndex = getMaxPage () - 1;
			}
			refreshPageInfo ();
			break;
		default:
			int targetIndex = onePageCount * curPageIndex + index;
			// A slot past the last name shows an empty label, so clicking it changes nothing.
			if (targetIndex >= funTypeName.Length)
			{
				break;
			}
			functionTypeIndex = targetIndex;
			refreshFunButtonLogic ();
			break;
		}
	}

	/// <summary>
	/// Ceiling of funTypeName.Length / onePageCount. With 19 names and 6 per page: 19 % 6 = 1, (19
	/// - 1) / 6 = 3, and the remainder adds one more page, giving 4.
	/// </summary>
	public int getMaxPage()
	{
		int pageCount = 1;
		int moveIndex = funTypeName.Length % onePageCount;
		pageCount = (funTypeName.Length - moveIndex) / onePageCount;
		if (moveIndex > 0)
		{
			pageCount ++;
		}
		return pageCount;
	}

	/// <summary>
	/// Fills slots fun1..fun6 with names starting at curPageIndex*6+1, which skips entry 0. Page 2
	/// covers indices 13..18, and any index at or past the array length gets an empty label.
	/// </summary>
	public void refreshPageInfo()
	{
		int startIndex = curPageIndex * onePageCount + 1;
		int length = startIndex + onePageCount;
		for (int i = startIndex; i < length; i ++)
		{
			if (i >= funTypeName.Length)
			{
				funPageList [i - startIndex].transform.Find ("Label").GetComponent<UILabel> ().text = string.Empty;
			}
			else
			{
				funPageList [i - startIndex].transform.Find ("Label").GetComponent<UILabel> ().text = funTypeName [i];
			}
		}
	}

	/// <summary>
	/// All four buttons are activated first so each init method only has to hide the ones its mode
	/// doesn't use. Mode 0 matches no case and keeps whatever labels were last set. The mode title
	/// is updated last, from funTypeName.
	/// </summary>
	public void refreshAllBtn()
	{
		fun1.SetActive(true);
		fun2.SetActive(true);
		fun3.SetActive(true);
		fun4.SetActive(true);
		switch (functionTypeIndex)
		{
		case FTI_PROTOCOL:
			initButtonClickOfProtocol();
			break;
		case FTI_USER_ID:
			initButtonClickOfNewUser();
			break;
		case FTI_TEST_JIGUANGQIANG:
			initButtonClickOfTestSkill();
			break;
		case FTI_TALKINGDATA_TEST:
			initButtonClickOfTalkingData();
			break;
		case FTI_AD_TEST:
			initButtonClickOfAD();
			break;
		case FTI_AD_MESSAGE:
			initButtonClickOfADMessage();
			break;
		case FTI_TEST_INFOC:
			initButtonClickOfInfoc();
			break;
		case FTI_TEST_HTTP:
			initButtonClickOfHttp();
			break;
		case FTI_TEST_5V5:
			initButtonClickOf5V5();
			break;
		case FTI_BATTLE_LOGIC:
			initBattleNetLogic();
			break;
		case FIT_PROTOCOL_63:
			initButtonClickOfProtocol63();
			break;
		case FIT_CLEAR_CONFIG_BUFFER:
			initButtonClearConfigBuffer();
			break;
		case FIT_TOUTIAO_RATIO:
			initButtonToutiaoRatio();
			break;
		case FIT_STREAMING_TEST:
			initButtonStreamingTest();
			break;
		case FIT_LUA:
			initLuaLogic();
			break;
		case FIT_TEST_CHINA_USER:
			initTestChinaUser();
			break;
		case FIT_TEST_AD:
			initTestAD();
			break;
		case FIT_PET:
			initPet();
			break;
		}
		funTypeLbl.text = funTypeName[functionTypeIndex];
	}

	/// <summary>
	/// fun1 reflects whether Lua reports a pet in use, and fun2 shows the current pet id read from
	/// Lua. funLogicOfPet calls this after every click to keep both in step.
	/// </summary>
	public void initPet()
	{
		if (UnityLuaTools.getBoolValueOfLua("PetDataDicSystem", "IsUsePet"))
		{
			setButtonLbl (fun1, "开");
		}
		else
		{
			setButtonLbl (fun1, "关");
		}

		setButtonLbl (fun2, UnityLuaTools.getIntValueOfLua("PetDataDicSystem", "GetCurChoosePetId").ToString());
		setButtonLbl (fun3, "加");
		setButtonLbl (fun4, "减");
	}

	public void initTestAD()
	{
		setButtonLbl (fun1, "信息");
		setButtonLbl (fun2, "奖励");
		setButtonLbl (fun3, "插屏");
		fun4.SetActive (false);
	}

	public void initButtonStreamingTest()
	{
		setButtonLbl (fun1, "信息");
		setButtonLbl (fun2, "释放");
		setButtonLbl (fun3, "解压");
		setButtonLbl (fun4, "测试");
	}

	public void initButtonToutiaoRatio()
	{
		setButtonLbl (fun1, "输出头条概率");
		fun2.SetActive (false);
		fun3.SetActive (false);
		fun4.SetActive (false);
	}

	public void initTestChinaUser()
	{
		setButtonLbl (fun1, "非国内");
		setButtonLbl (fun2, "国内");
		fun3.SetActive (false);
		fun4.SetActive (false);
	}

	public void initLuaLogic()
	{
		setButtonLbl (fun1, "测试1");
		setButtonLbl (fun2, "测试2");
		setButtonLbl (fun3, "测试3");
		setButtonLbl (fun4, "测试4");
	}

	public void initButtonClearConfigBuffer()
	{
		setButtonLbl (fun1, "配置");
		setButtonLbl (fun2, "皮肤");
		fun3.SetActive (false);
		fun4.SetActive (false);
	}

	public void initButtonClickOfProtocol63()
	{
		if (GzOptimization.IsSendProtocol63 ())
		{
			setButtonLbl (fun1, "发63");
		}
		else
		{
			setButtonLbl (fun1, "不发63");
		}
		setButtonLbl (fun2, "主动63");
		setButtonLbl (fun3, "主动40");
		setButtonLbl (fun4, "信息");
	}

	public void initBattleNetLogic()
	{
		setButtonLbl (fun1, "减");
		setButtonLbl (fun2, "加");
		// fun3 shows GzNetLogic's MAX_BREAK_NUM, which funLogicOfBattleLogic changes with
		// fun1/fun2 before calling this again.
		setButtonLbl (fun3, GzNetLogic.Instance().MAX_BREAK_NUM.ToString());

		setButtonLbl (fun4, "信息");
	}

	public void initButtonClickOf5V5()
	{
		setButtonLbl (fun1, "发送 ");
		fun2.SetActive(false);
		fun3.SetActive(false);
		fun4.SetActive(false);
	}

	public void initButtonClickOfHttp()
	{
		setButtonLbl (fun1, "访问1 ");
		setButtonLbl (fun2, "读json ");
		setButtonLbl (fun3, "写json ");
		setButtonLbl (fun4, "写cdn ");
	}

	public void initButtonClickOfInfoc()
	{
		setButtonLbl (fun1, "产生事件");
		fun2.SetActive(false);
		fun3.SetActive(false);
		fun4.SetActive(false);
	}

	public void initButtonClickOfADMessage()
	{
		setButtonLbl (fun1, "信息");
		setButtonLbl (fun2, "是否可播");
		setButtonLbl (fun3, "java信息");
		fun4.SetActive(false);
	}

	public void initButtonClickOfProtocol()
	{
		setButtonLbl (fun1, "开始");
		setButtonLbl (fun2, "停止");
		setButtonLbl (fun3, "透明");
		setButtonLbl (fun4, "reporter");
	}

	public void initButtonClickOfNewUser()
	{
		setButtonLbl (fun1, "加1");
		setButtonLbl (fun2, "减1");
		// fun3 shows the current test user id. createNewUserLogic and backUserLogic rewrite it
		// after stepping.
		setButtonLbl (fun3, GzCreateTestUser.getTestUserIDOfString());
		fun4.SetActive(false);
	}

	public void initButtonClickOfTestSkill()
	{
		setButtonLbl (fun1, "加5");
		setButtonLbl (fun2, "减5");
		setButtonLbl (fun3, ArrowController.TEST_JI_GUANG_QIANG_TIME.ToString());
		fun4.SetActive(false);
	}
	public int orderIndex = 1;
	public int successOrderIndex = 1;
	/// <summary>
	/// fun3 gets the counter label and is then hidden. setButtonLbl in funLogicOfTalkingData
	/// activates it again, so the counter appears after the first purchase click.
	/// </summary>
	public void initButtonClickOfTalkingData()
	{
		setButtonLbl (fun1, "定单");
		setButtonLbl (fun2, "购买");
		setButtonLbl (fun3, orderIndex + ":" + successOrderIndex);
		fun3.SetActive(false);
		fun4.SetActive(false);
	}

	public void initButtonClickOfAD()
	{
		setButtonLbl (fun1, "获取");
		setButtonLbl (fun2, "插屏");
		setButtonLbl (fun3, "显示");
		setButtonLbl (fun4, "隐藏");
	}

	/// <summary>
	/// Assumes go has a child named "Label" carrying a UILabel. It also always makes go active,
	/// which is why the init methods hide unused buttons only after labelling the others.
	/// </summary>
	public void setButtonLbl(GameObject go, string txt)
	{
		go.transform.Find ("Label").GetComponent<UILabel>().text = txt;
		go.SetActive (true);
	}

	void Update ()
	{
	}

	public void refreshMessage()
	{
		lbl.text = ProtocolDataManage.printMessage();
	}

	/// <summary>
	/// Shows or hides the action group and menu without changing the selected mode, then redraws
	/// both so they match the current page and mode.
	/// </summary>
	public void testButtonLogic(GameObject go)
	{

		showFun = !showFun;
		groupOb.SetActive(showFun);
		funPagePanel.SetActive (showFun);
		refreshPageInfo ();
		refreshAllBtn ();
	}

	/// <summary>
	/// Runs after a menu choice or close. The message background is shown only in protocol mode,
	/// and mode 0 hides the whole panel.
	/// </summary>
	public void refreshFunButtonLogic()
	{
		lblBg.SetActive(functionTypeIndex == FTI_PROTOCOL);
		groupOb.SetActive (functionTypeIndex != FTI_NULL);
		funPagePanel.SetActive (functionTypeIndex != FTI_NULL);
		refreshPageInfo ();
		refreshAllBtn ();
		Debug.LogError("逻辑完成");
	}

	/// <summary>
	/// Needs an object named "LoginPanel(Clone)" with a LoginPanelManager in the scene, because
	/// GameObject.Find returns null otherwise. Random.Range with int arguments excludes the upper
	/// bound, so names run from testgz_1 to testgz_9999.
	/// </summary>
	public void testLoginLogic(GameObject go)
	{
		Debug.LogError("点击了testlogin");

		string name = "testgz_" + Random.Range(1,10000);
		GameObject go_Temp = GameObject.Find("LoginPanel(Clone)");
		go_Temp.GetComponent<LoginPanelManager>().inputLabel.text = name;
		Singleton<UserDataManager>.Instance.NickName = name;
		JsonObject node = new JsonObject();
		node.encode("userId",Singleton<UserDataManager>.Instance.UserId);

		string hardString = DeviceHelper.getDeviceId();
			node.encode("hardid", hardString);
			node.encode("oldHardid",SystemInfo.deviceUniqueIdentifier);
		node.encode("nickName",name);
		node.encode ("我给你发了个不认识的", "我看我会不会收到");
		
		// The callback runs when the register request completes. The response key is recorded with
		// ProtocolDataManage before the success check, so failed calls are logged too.
		string key = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_REGISTER, node, string.Empty, (NetData netData) =>
		                                          {
			ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_REGISTER,netData._key);

			Debug.LogError("不是特别重要的随机名字");
			if (netData._isSuccess == false)
			{
				Debug.LogError("协议错误");
				return;
			}
			
			JsonData sender = JsonMapper.ToObject(netData._data);
			// JsonData is cast to IDictionary to test for the "data" key. If the key is present,
			// every top-level key and value is logged.
			if (sender != null && ((IDictionary)sender).Contains("data"))
			{
				Debug.LogError(sender.ToString());
				foreach (string key_str in sender.Keys)
				{
					Debug.LogError(key_str + " : " + sender[key_str]);
				}
				Debug.LogError("输出完成");
			}
			else
			{
				return;
			}
		});
	}

	/// <summary>
	/// Plays the login video only when AdsManager says it can be shown, and logs the boolean that
	/// showLoginVideo returns.
	/// </summary>
	private void startLoopLogic()
	{
		if (Singleton<AdsManager>.Instance.loginVideoIsCanShow())
		{
			Debug.LogError("可以播放主屏广告");
			bool isSuccess =Singleton<AdsManager>.Instance.showLoginVideo(true);
			if (isSuccess)
			{
				Debug.Log("返回为真");
			}
			else
			{
				Debug.Log("返回为假");
			}
		}
		else
		{
			Debug.LogError("不可播主屏广告");
		}
	}

	private void stopLoopLogic()
	{
		Debug.LogError("播 放 插屏");
		bool isSucess = GzAdManager.showInnerVideo ();
		Debug.LogError("是否成功 " + isSucess);
	}

	/// <summary>
	/// Called by InvokeRepeating, not per frame. The message label is rewritten only while looping
	/// is enabled and the action group is visible.
	/// </summary>
	private void loopUpdateLogic()
	{
		if (!isLoopLogic)
		{
			return;
		}
		if (groupOb.activeSelf)
		{
			print ("更新");
			refreshMessage ();
		}
	}

	/// <summary>
	/// Switches the background between fully opaque and alphaValue (0.7 by default), resetting the
	/// colour to black each time. The exact comparison with 1 works because the opaque branch
	/// writes exactly 1.
	/// </summary>
	private void alphaLogic()
	{
		if (lblBg.GetComponent<UISprite>().color.a == 1)
		{
			lblBg.GetComponent<UISprite>().color = new Color(0,0,0,alphaValue);
		}
		else
		{
			lblBg.GetComponent<UISprite>().color = new Color(0,0,0,1);
		}
	}

	private void createNewUserLogic()
	{
		GzCreateTestUser.setTestUserIDNext();
		setButtonLbl(fun3, GzCreateTestUser.getTestUserIDOfString ());
	}

	private void backUserLogic()
	{
		GzCreateTestUser.SetTestUserIDFront();
		setButtonLbl(fun3, GzCreateTestUser.getTestUserIDOfString ());
	}

	/// <summary>
	/// Each of the four action buttons passes a fixed index 0..3 to funLogic, so the mode alone
	/// decides what a given button does.
	/// </summary>
	public void fun1Click(GameObject go)
	{
		funLogic(0);
	}

	public void fun2Click(GameObject go)
	{
		funLogic(1);
	}
	
	public void fun3Click(GameObject go)
	{
		funLogic(2);
	}

	public void fun4Click(GameObject go)
	{
		funLogic(3);
	}

	/// <summary>
	/// Mode 0 matches no case, so the action buttons do nothing until a mode is chosen.
	/// </summary>
	public void funLogic(int funIndex)
	{
		switch (functionTypeIndex)
		{
		case FTI_PROTOCOL:
			funLogicOfProtocol(funIndex);
			break;
		case FTI_USER_ID:
			funLogicOfUserID(funIndex);
			break;
		case FTI_TEST_JIGUANGQIANG:
			funLogicOfJiGuangQiang(funIndex);
			break;
		case FTI_TALKINGDATA_TEST:
			funLogicOfTalkingData(funIndex);
			break;
		case FTI_AD_TEST:
			funLogicOfADTest(funIndex);
			break;
		case FTI_AD_MESSAGE:
			funLogicOfADMessage(funIndex);
			break;
		case FTI_TEST_INFOC:
			funLogicOfInfoc(funIndex);
			break;
		case FTI_TEST_HTTP:
			funLogicOfHttp(funIndex);
			break;
		case FTI_TEST_5V5:
			funLogicOf5V5(funIndex);
			break;
		case FTI_BATTLE_LOGIC:
			funLogicOfBattleLogic(funIndex);
			break;
		case FIT_PROTOCOL_63:
			funLogicOfProtocol63(funIndex);
			break;
		case FIT_CLEAR_CONFIG_BUFFER:
			funLogicOfClearConfigBuffer(funIndex);
			break;
		case FIT_TOUTIAO_RATIO:
			funLogicOfToutiaoRatioLogic(funIndex);
			break;
		case FIT_STREAMING_TEST:
			funLogicOfStreamingTestLogic(funIndex);
			break;
		case FIT_LUA:
			funLogicOfLuaLogic(funIndex);
			break;
		case FIT_TEST_CHINA_USER:
			funcLogicTestChinaUser(funIndex);
			break;
		case FIT_TEST_AD:
			funLogicTestAD(funIndex);
			break;
		case FIT_PET:
			funLogicOfPet(funIndex);
			break;
		}
	}

	/// <summary>
	/// Button 1 has no action because fun2 only displays the current pet id. The add and subtract
	/// buttons clamp to 4000..4020. For example, 4020 plus one stays 4020, and the clamped id is
	/// still sent to Lua.
	/// </summary>
	public void funLogicOfPet(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			// Acts as a toggle: it clears the pet when one is in use, and otherwise applies petID
			// as the test pet.
			if (UnityLuaTools.getBoolValueOfLua("PetDataDicSystem", "IsUsePet"))
			{
				LuaFramework.Util.CallMethod("PetDataDicSystem", "ClearPet");
			}
			else
			{
				LuaFramework.Util.CallMethod("PetDataDicSystem", "SetCurPetOfTest", petID);
			}
			break;
		case 2:
			petID ++;
			if (petID >= 4020)
			{
				petID = 4020;
			}
			LuaFramework.Util.CallMethod("PetDataDicSystem", "SetCurPetOfTest", petID);
			break;
		case 3:
			petID--;
			if (petID <= 4000)
			{
				petID = 4000;
			}
			LuaFramework.Util.CallMethod("PetDataDicSystem", "SetCurPetOfTest", petID);
			break;
		}
		initPet ();
	}

	public void funLogicTestAD(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			Debug.LogError("插屏是否可播" + Singleton<AdsManager>.Instance.canPlayInsertSence() + "\r\n是否可播奖励" + Singleton<AdsManager>.Instance.loginVideoIsCanShow());
			break;
		case 1:
			Singleton<AdsManager>.Instance.showLoginVideo(false);
			break;
		case 2:
			Singleton<AdsManager>.Instance.showInsertScreen();
			break;
		case 3:
			break;
		}
	}

	public void funLogicOfStreamingTestLogic(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			Debug.LogError(GzNodeTestStreaming.getStreamingMessage());
			break;
		case 1:
			GzNodeTestStreaming.instance.startTest();
			break;
		case 2:
			GzNodeTestStreaming.instance.printReadStreamSb();
			break;
		case 3:

			break;
		}
	}

	public void funcLogicTestChinaUser(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			GzDebug.TEST_NOT_CHINA_USER = true;
			Debug.LogError("当前强制是国外用户----");
			break;
		case 1:
			GzDebug.TEST_NOT_CHINA_USER = false;
			Debug.LogError("当前通过mcc和手机地区,判断是否中国用户");
			break;
		}
	}

	public void funLogicOfToutiaoRatioLogic(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			Debug.LogError(Gz_Ad_Message_Logic.Instance().getMessage());
			break;
		}
	}

	public void funLogicOfLuaLogic(int funIndex)
	{
		// Button n calls Lua function Test(n+1) on Example_1, so fun1 maps to Test1 and fun4 maps
		// to Test4.
		LuaFramework.Util.CallMethod("Example_1", "Test" + (funIndex + 1));
	}
	

	public void funLogicOfClearConfigBuffer(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			GzTools_ClearAllData.ClearGameConfig();
			break;
		case 1:
			GzTools_ClearAllData.clearSkin();
			break;
		}
	}

	/// <summary>
	/// Button 0 flips the send-63 flag, and buttons 1 and 2 trigger loadConfig and syncUserData.
	/// Relabelling afterwards makes fun1 show the flag's new state.
	/// </summary>
	public void funLogicOfProtocol63(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			if (GzOptimization.IsSendProtocol63 ())
			{
				GzOptimization.SetSendProtocol63 (false);
			}
			else
			{
				GzOptimization.SetSendProtocol63 (true);
			}
			break;
		case 1:
			Singleton<UserDataManager>.Instance.loadConfig ();
			break;
		case 2:
			Singleton<UserDataManager>.Instance.syncUserData ();
			break;
		case 3:
			break;
		}
		initButtonClickOfProtocol63 ();
	}

	public void funLogicOfProtocol(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			startLoopLogic();
			break;
		case 1:
			stopLoopLogic();
			break;
		case 2:
			alphaLogic();
			break;
		case 3:
			// The reporter prefab is instantiated only when GameObject.Find locates no active
			// object named "Reporter".
			GameObject temp = GameObject.Find("Reporter");
			if (temp == null)
			{
				Instantiate(reporter);
			}
			break;
		}
	}

	public void funLogicOfUserID(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			createNewUserLogic();
			break;
		case 1:
			backUserLogic();
			break;
		}
	}

	/// <summary>
	/// The static test time changes by 5 per click with no bounds. refreshAllBtn then redraws fun3
	/// with the new value.
	/// </summary>
	public void funLogicOfJiGuangQiang(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			ArrowController.TEST_JI_GUANG_QIANG_TIME += 5;
			break;
		case 1:
			ArrowController.TEST_JI_GUANG_QIANG_TIME -= 5;
			break;
		case 2:
			break;
		}
		refreshAllBtn();
	}

	/// <summary>
	/// orderIndex is converted to a string to serve as the order id, then incremented. Each click
	/// therefore sends a new id: 1, then 2, and so on. successOrderIndex is only displayed here.
	/// </summary>
	public void funLogicOfTalkingData(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			GzTK.payBuyOfProductId(orderIndex + "" , "gold_skins_trial_card");
			orderIndex ++;
			break;
		case 1:
			GzTK.payBuyOfProductIdOfTest(orderIndex + "" , "gold_skins_trial_card");
			orderIndex ++;
			break;
		}
		
		setButtonLbl (fun3, orderIndex + ":" + successOrderIndex);
	}

	public void funLogicOfADTest(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			Singleton<AdsManager>.Instance.showInsertScreen();
			UnityEngine.Debug.Log("播放插屏广告");
			break;
		case 1:
			// Unlike startLoopLogic, this uses the ReturnData form of the check so the ad error
			// code can be logged next to the result.
			ReturnData loginVideoData = Singleton<AdsManager>.Instance.loginVideoIsCanShowOfRD();
			Debug.LogError("广告是否可播" + loginVideoData.isSuccess () + ":" + loginVideoData.getAdErrorCode ());
			if (loginVideoData.isSuccess ())
			{
				Debug.LogError("可以播放主屏广告");
				bool isSuccess =Singleton<AdsManager>.Instance.showLoginVideo(true);
				if (isSuccess)
				{
					Debug.Log("返回为真");
				}
				else
				{
					Debug.Log("返回为假");
				}
			}
			else
			{
				Debug.LogError("不可播主屏广告");
			}

			break;
		case 2:
			// Buttons 2 and 3 show and hide a sibling object named "ADScene", which must exist
			// under this object's parent.
			transform.parent.Find("ADScene").gameObject.SetActive(true);

			break;
		case 3:
			transform.parent.Find("ADScene").gameObject.SetActive(false);
			break;
		}
	}

	public void funLogicOfADMessage(int funIndex)
	{
		Debug.LogError("funLogicOfADMessage" + funIndex);
		switch (funIndex)
		{
		case 0:
			Debug.LogError(GzAdMessage.instance.getAdMessage());
			break;
		case 1:
			Debug.LogError(GzAdMessage.instance.getCanPlayMessage());
			break;
		case 2:
			Debug.LogError(GzAdMessage.instance.getJavaMessage());
			break;
		}
	}

	/// <summary>
	/// Ignores funIndex and always reports the same fixed scene and value.
	/// </summary>
	public void funLogicOfInfoc(int funIndex)
	{
		Debug.LogError ("产生infoC事件开始");
		InfocUtils.reportAdsArchive (AdsManager.AD_SENCE.SENCE_OFFLINE_RELIVE, 4);
		Debug.LogError ("产生infoC事件结束");
	}

	public void funLogicOfHttp(int funIndex)
	{
		Debug.LogError ("funLogicOfHttp:" + funIndex);
		switch (funIndex)
		{
		case 0:
			cdnLogic ();
			break;
		case 1:
			jsonLogic();
			break;
		case 2:
			jsonFile();
			break;
		case 3:
			writeCdnConfig();
			break;
		}
	}

	public void writeCdnConfig()
	{
		Singleton<GzCdnManager>.Instance.WriteCdnConfigFile ();
	}

	public void cdnLogic()
	{
		Debug.LogError("cdnLogic");
		StartCoroutine(URLLogic());
	}

	/// <summary>
	/// The coroutine waits on the WWW request. Once it resumes, the response text goes to
	/// GzConfigManager.Check, and the using block disposes the request.
	/// </summary>
	IEnumerator URLLogic() {
		Debug.LogError ("URLLogic");
		string url = "http://cdn.example/downloadFile/arrow/arrow_taptap_every_day.txt";
		Debug.LogError("读取地址" + url);
		using (WWW www = new WWW(url)) {
			yield return www;
			string configData = www.text;
			GzConfigManager.Check(configData);
			Debug.LogError(www.text);
		}
	}

	/// <summary>
	/// Button 2 has no action because fun3 only displays the limit. The labels are rebuilt after
	/// every click.
	/// </summary>
	public void funLogicOfBattleLogic(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			GzNetLogic.Instance().subNum();
			break;
		case 1:
			GzNetLogic.Instance().addNum();
			break;
		case 3:
			Debug.LogError(GzNetData.getInstance().getMessage());
			break;
		}
		initBattleNetLogic();
	}

	public void urlLogic2()
	{
		UnityEngine.Networking.UnityWebRequest www = new UnityEngine.Networking.UnityWebRequest();
		string uri = "http://cdn.example/downloadFile/arrow/arrow_1.0.txt";
		www.url = uri;
	}

	/// <summary>
	/// Round-trips a TestJsonItem through LitJson, serialising it and reading it back, then has the
	/// copy print itself.
	/// </summary>
	public void jsonLogic()
	{
		TestJsonItem jsonItem = new TestJsonItem();
		jsonItem.a = "aaaa";
		jsonItem.gzname = "gzname";
		string jsonData = JsonMapper.ToJson(jsonItem);
		Debug.LogError(jsonData);
		TestJsonItem pushJsonItem = JsonMapper.ToObject<TestJsonItem>(jsonData);
		pushJsonItem.printMessage();
	}

	public void jsonFile()
	{
		GzConfigItem configItem = new GzConfigItem();
		configItem.toFile();
	}

	public void funLogicOf5V5(int funIndex)
	{
		switch (funIndex)
		{
		case 0:
			Singleton<BattleManager>.Instance.testUploadBattleResult();
			break;
		}
	}

}
