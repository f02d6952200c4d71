/*
 * Coordinates every light row as a marquee. Update adds frame time to curTimer while runEffect is
 * on, and runEffectLogic picks an effect by effectType. Each effect calls change or a show/hide
 * broadcast on all rows once curTimer passes its interval, then resets it. effect2_speed is that
 * interval in seconds for effects 2 to 4. The add/sub helpers and coroutines lengthen or shorten
 * it. runEffectOfFlash, runEffectAddSpeed and runEffectReset switch between effects, and the
 * reward list is revealed or hidden alongside.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//DT_DOWN = 0 DT_UP = 1 DT_LEFT = 2 DT_RIGHT = 3;
public enum DICT_TYPE
{
	DT_DOWN  ,
	DT_UP    ,
	DT_LEFT  ,
	DT_RIGHT 
	
}
public class GzLightManager : MonoBehaviour {
	public const string SP_YELLO="light";
	public const string SP_PURPLE="purseLight";
	public const string SP_BLUE="蓝灯泡";


	
	/// <summary>
	/// These are static, so every manager shares them. setLightType swaps the second sprite name
	/// between SP_PURPLE and SP_BLUE, then refreshes the purple items.
	/// </summary>
	public static string Cur_Light_Type1=SP_YELLO;//默认黄色
	public static string Cur_Light_Type2=SP_PURPLE;//2倍紫色灯 
	
	
	public const int LightType_YELLOW=0;//黄色
	public const int LightType_PURPLE=1;//紫
	public const int LightType_ALL_HIDE=-1;//隐藏
	public const int LightType_ALL_SHOW=-2;//全显示
	
	public const int MAX_LIGHT_TYPE=2;
	
	private void OnEnable()
	{
		// Both OnEnable and Start set the singleton that GzLightLine.initGO reads for the prefab
		// and spacing.
		instance = this;
	}

	//设置 灯的类型
	public void setLightType(bool isDouble)
	{
		if( isDouble)
		{
			Cur_Light_Type2= SP_BLUE;
														
		}else
		{
			Cur_Light_Type2=SP_PURPLE;
		}
		refreshAllLight();
	}
	public static GzLightManager instance;
	public GzLightItem YelloGO;//发黄光的灯
	public GzLightItem PURPLEGO;//发紫光
	public GameObject target;
	public int itemWidth=36;
	public List<GzLightLine> allLine=new List<GzLightLine>();
	
	// Use this for initialization
	void Start () {
		instance = this;
	}

	public int effectType;//特效种类
	public bool runEffect=false;//是否执行变化
	public float effect1_max_time=0.5f;//变化时间频率
	/// <summary>
	/// curTimer is shared by all effects. If effectType is switched while the timer has already
	/// passed the new interval, the new effect fires on its first frame.
	/// </summary>
	public float curTimer=0;//当前计时器
	//effect2变量
	public float effect2_speed=0.5f;
	public float effect2_change_speed=0.1f;//增速
	public bool effect2_addSpeed=false;
	public bool effect2_addHalfSpeed=false;
	public bool effect2_subSpeed=false;
	public bool effect2_subHalfSpeed=false;
	//effect3变量
	public bool effect3_add=false;
	public bool effect3_sub=false;

	public bool effect3_stop=false;
	//effect4
	public int effect4_change_show_type;//effect4特效类型
	public int effect4_cur_show_type;//effect4 当前显示类型
	public bool effect4_move;
	// Update is called once per frame
	public bool showReward;
	public bool hideReward;
	public List<GameObject> rewardList=new List<GameObject>();//奖励特效列表
	void Update () {
		if(runEffect)
		{
			UpdateLogic();
		}

		if(showReward)
		{
			showReward = false;
			showRewardList();
		}

		if(hideReward)
		{
			hideReward =false;
			hideAllRewardList();
		}

	}

	public void change()
	{
		for( int i=0;i<allLine.Count;i++)
		{
			allLine[i].change();
		}
	}

	public void runEffectLogic()
	{
		// For any effectType other than 1 to 4 nothing happens, but UpdateLogic keeps adding to
		// curTimer.
		switch (effectType) {
		case 1:
			runEffectLogic1();
			break;
		case 2:
			runEffectLogic2();
			break;
		case 3:
			runEffectLogic3();
			break;
		case 4:
			runEffectLogic4();
			break;
		}
	}

	//这是 第一种 变化
	public void runEffectLogic1()
	{
		// Effect 1 ignores effect2_speed and uses the fixed effect1_max_time.
		if(curTimer>=effect1_max_time)
		{
			curTimer = 0;
			change();
		}
	}

	public void UpdateLogic()
	{
		curTimer += Time.deltaTime;
		runEffectLogic();
	}

	public void addSpeedLogic()
	{
		// Adding makes the interval longer, so changes come slower. It is capped at 1; for
		// example, 0.95+0.1 gives 1.
		effect2_speed +=effect2_change_speed;
		if(effect2_speed>=1)
		{
			effect2_speed = 1;
		}
	}
	//子机加倍数
	public void addHalfSpeedLogic()
	{
		// This grows the interval by half: 0.5 becomes 0.75, then 1.125, which is capped to 1.
		effect2_speed +=effect2_speed/2;
		if(effect2_speed>=1)
		{
			effect2_speed = 1;
		}
	}
	public const float MIN_SPEED=1f;
	/// <summary>
	/// MAX_SPEED is the smallest interval the sub helpers allow.
	/// </summary>
	public const float MAX_SPEED=0.01f;
	public void subSpeedLogic()
	{
		effect2_speed -=effect2_change_speed;
		if(effect2_speed<MAX_SPEED)
		{
			effect2_speed = MAX_SPEED;
		}
	}
	public void subHalfSpeedLogic()
	{
		// This halves the interval, e.g. 0.5 to 0.25. The 0.01 floor keeps it above zero.
		effect2_speed -=effect2_speed/2;
		if(effect2_speed<MAX_SPEED)
		{
			effect2_speed = MAX_SPEED;
		}
	}
	public void runEffectLogic2()
	{
		if(effect2_addSpeed)
		{
			effect2_addSpeed = false;
			addSpeedLogic();
		}
		if(effect2_addHalfSpeed)
		{
			effect2_addHalfSpeed = false;
			addHalfSpeedLogic();
		}
		if(effect2_subSpeed)
		{
			effect2_subSpeed = false;
			subSpeedLogic();
		}

		if(effect2_subHalfSpeed)
		{
			effect2_subHalfSpeed = false;
			subHalfSpeedLogic();
		}
		//只看下面
		if(effect2_speed==0)
		{
			return;
		}
		if(curTimer>=effect2_speed)
		{
			curTimer = 0;
			change();
		}
	}


	//猜测下 第三种
	public void runEffectLogic3()
	{
		// While stopped, pending effect3_add or effect3_sub flags stay set and apply once the stop
		// is cleared.
		if(effect3_stop)
		{
			return;
		}

		if(effect3_add)
		{
			effect3_add = false;
			runEffect3Add();
		}
		if(effect3_sub)
		{
			effect3_sub = false;
			runEffect3Sub();
		}
		//只看下面
		if(curTimer>=effect2_speed)
		{
			curTimer = 0;
			change();
		}
	}


	public void runEffect3Add()
	{
		StartCoroutine( effect3Add());
	}

	public void runEffect3Sub()
	{
		StartCoroutine( effect3sub());
	}

	/// <summary>
	/// Five steps 0.5 s apart lengthen the interval by effect2_change_speed each time. The start
	/// value is not reset, so from 0.05 it ends at 0.55 after 2.5 s.
	/// </summary>
	IEnumerator effect3Add()
	{
		yield return new WaitForSeconds(0.5f);
		addSpeedLogic();
		
		yield return new WaitForSeconds(0.5f);
		addSpeedLogic();
		
		yield return new WaitForSeconds(0.5f);
		addSpeedLogic();
		
		yield return new WaitForSeconds(0.5f);
		addSpeedLogic();

		yield return new WaitForSeconds(0.5f);
		addSpeedLogic();

		yield return 0;
	}
	


	IEnumerator effect3sub()
	{
		// The interval restarts at 0.5, four steps 0.1 s apart bring it to about 0.1, and the
		// final halving leaves about 0.05.
		effect2_speed = 0.5f;
		yield return new WaitForSeconds(0.1f);
		subSpeedLogic();
		
		yield return new WaitForSeconds(0.1f);
		subSpeedLogic();
		
		yield return new WaitForSeconds(0.1f);
		subSpeedLogic();
		
		yield return new WaitForSeconds(0.1f);
		subSpeedLogic();
		
		yield return new WaitForSeconds(0.1f);
		subHalfSpeedLogic();
		yield return 0;
	}

	/// <summary>
	/// On each interval tick, change first runs if effect4_move is set. Mode 1 alternates hideAll
	/// and showAll, and mode 2 alternates purple and yellow. Mode 3 alternates yellow and hidden,
	/// and mode 4 alternates purple and hidden. In the hiding branches with effect4_move, change
	/// runs a second time in the same tick.
	/// </summary>
	public void runEffectLogic4()
	{
		if(curTimer>=effect2_speed)
		{
			curTimer = 0;
		
			if(effect4_move)
				change();
			
			switch (effect4_change_show_type) {
			case 1:
				if(effect4_cur_show_type==LightType_ALL_HIDE)
				{
					effect4_cur_show_type = LightType_ALL_SHOW;
					hideAll();
					
					if(effect4_move)
						change();
				}else
				{
					effect4_cur_show_type = LightType_ALL_HIDE;
					showAll();
				}
				break;
			case 2:
				if(effect4_cur_show_type==LightType_YELLOW)
				{
					effect4_cur_show_type = LightType_PURPLE;
					showPurple();
				}else
				{
					effect4_cur_show_type = LightType_YELLOW;
					showYellow();
				}
				break;
			case 3:
				if(effect4_cur_show_type == LightType_YELLOW)
				{
					effect4_cur_show_type = LightType_ALL_HIDE;
					hideAll();
					
					if(effect4_move)
						change();
				}else
				{
					showYellow();
					effect4_cur_show_type	= LightType_YELLOW;
				}
				break;
			case 4:
				if(effect4_cur_show_type == LightType_PURPLE)
				{
					effect4_cur_show_type = LightType_ALL_HIDE;
					hideAll();
					
					if(effect4_move)
						change();
				}else
				{
					showPurple();
					effect4_cur_show_type = LightType_PURPLE;
				}
				break;
			}
		}
	}
	
	public void changeShow(){
		for( int i=0;i<allLine.Count;i++)
		{
			allLine[i].changeShow();
		}
	}

	public void showYellow(){
		for( int i=0;i<allLine.Count;i++)
		{
			allLine[i].showYellow();
		}
	}
	
	public void showPurple(){
		for( int i=0;i<allLine.Count;i++)
		{
			allLine[i].showPurple();
		}
	}


	public void showAll(){
		for( int i=0;i<allLine.Count;i++)
		{
			allLine[i].showAll();
		}
	}


	public void hideAll(){
		for( int i=0;i<allLine.Count;i++)
		{
			allLine[i].hideAll();
		}
	}


	private Coroutine flashCoroutine;
	private Coroutine rewardCoroutine;

	/// 开始滚动且只跑指定时间
	public void runEffectOfFlash()
	{

		// This does not set runEffect, so the lights only animate if runEffect is already on.
		effectType = 4;
		effect4_change_show_type = 1;
		effect2_speed =0.3f;
		// The handle is kept so runEffectAddSpeed and runEffectReset can stop the 3-second switch
		// back to effect 1.
		flashCoroutine = StartCoroutine( effectOfFlashLogic());
		//播放出来 显示奖励列表
		showRewardList();



	}

	IEnumerator effectOfFlashLogic()
	{
		// After 3 s every light is shown and effect 1 takes over at effect1_max_time.
		yield return new WaitForSeconds(3);
		showAll();
		effectType = 1;
		yield return 0;
	}

	public void runEffectAddSpeed()
	{
		// Stopping the flash first keeps its pending switch to effect 1 from overriding effect 3.
		if(flashCoroutine != null)
			StopCoroutine(flashCoroutine);
		hideAllRewardList();
		effectType = 3;
		StartCoroutine( effect3sub());
	}

	public void runEffectReset()
	{
		if(flashCoroutine != null)
			StopCoroutine(flashCoroutine);
		showAll();
		effectType = 3;
		// effect3Add starts from whatever interval effect3sub left, e.g. 0.05 becomes 0.55.
		StartCoroutine( effect3Add());
	}

	//播放特效
	public void showRewardList()
	{
		// Only the newest reveal coroutine is kept, and that is the one hideAllRewardList stops.
		rewardCoroutine = StartCoroutine( showRewardEffect());
	}
	/// 播放成果特效
	IEnumerator showRewardEffect()
	{
		for( int i=0;i<rewardList.Count;i++)
		{


			// The wait comes before each activation. With four rewards, the first appears at 0.5 s
			// and the last at 2 s.
			yield return new WaitForSeconds(0.5f);
			rewardList[i].SetActive(true);
		}

	}

	public void hideAllRewardList()
	{
		// The reveal is stopped before hiding, so no later entry switches itself back on.
		if(rewardCoroutine != null)
			StopCoroutine(rewardCoroutine);
		for( int i=0;i<rewardList.Count;i++)
		{
			rewardList[i].SetActive(false);
		}
	}
	
	public void refreshAllLight()
	{
		for( int i=0;i<allLine.Count;i++)
		{
			allLine[i].refreshAllLight();
		}
	}
}
