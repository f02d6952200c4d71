/*
 * Runs the round countdown and the death countdown with MonoBehaviour Invoke timers. startTime
 * works out the remaining round seconds from the room's create and enter times. updateTime then
 * ticks each second: it turns the label red, shows the last-ten-seconds node and, at expiry, ends
 * the round and may schedule endTimeButServerNoFlagdeal. The death countdown runs five one-second
 * ticks, then clears match objects and sets isDeadTimeEnd. startDeadTime reads time and ends the
 * round instead when fewer than 10 seconds remain.
 */
using UnityEngine;

public class UITimeController : MonoBehaviour {

    /// <summary>
    /// The round length in seconds. It is public and static, so every instance and startTimeOnline
    /// use the same value.
    /// </summary>
    public static int TIME = 30; //一局时间
    private static int DEADTIME = 5;
    private int time;
    private int deadtime = DEADTIME;
    [SerializeField]
    [Header("左上角 房间倒计时")]
    UILabel Label_time;
    [SerializeField]
	[Header("房间倒计时背景图")]
	GameObject Time_BG;
    [SerializeField]
    [Header("死亡倒计时背景")]
    GameObject DeadTime_BG;
    [SerializeField]
    [Header("死亡倒计时")]
    UILabel Label_DeadTime;
    [Header("重生倒计时")]

    public UILabel Label_revive;
    /// <summary>
    /// Set to true when the death countdown finishes; nothing in this class sets it back to false.
    /// </summary>
    public bool isDeadTimeEnd;//复活倒计时结束

	public GameObject TimeBg10Node;
	public UILabel Time10NodeLabel;
	public UILabel Time10LabelContent;


	// Use this for initialization
	void Start () {
        GameLogic.SetUITimeController(this);
		// Scales against a 1280x720 layout using the smaller factor so the HUD fits in both
		// directions. For example, 1920x1080 gives 1.5 and 1280x960 gives min(1, 1.33) = 1.
		float scaleWidth = GameConfigs.width / 1280f;
		float scaleHeight = GameConfigs.height / 720f;
		float scale = Mathf.Min(scaleWidth, scaleHeight);
		Time_BG.transform.localPosition = new Vector3(-GameConfigs.width/2 + 135 * scale, GameConfigs.height/2 - 5*scale, 1);
		Time_BG.transform.localScale = Vector3.one * scale;
        DeadTime_BG.transform.localScale = Vector3.one * scale;
		TimeBg10Node.transform.localPosition = new Vector3(0, GameConfigs.height/2 -120*scale, 1);
		TimeBg10Node.transform.localScale = Vector3.one * scale;

        updateUILanguage();
	}	
	//启动联网时间
	public void startTime(){
		
		if(Singleton<GameValues>.Instance.OnNet){
			// startTimeOnline replaces this value unless the room has already closed, in which
			// case time stays at TIME.
			time = TIME;
			Debugger.Log("&&RoomTest&& startTimeOnline");
			startTimeOnline();
			if(time < 60 && time >= 0 && Label_time)
				Label_time.color = new Color32(255, 0, 0, 255);

		} else {
			Time_BG.SetActive(false);
		}
	}
	
	//启动单机时间
	public void startTimeOffline(){
		Time_BG.SetActive(false);
	}

	//启动联网时间
    public void startTimeOnline( ){
		Time_BG.SetActive(true);

        long temp = Singleton<TempNetData>.Instance.roomEnterTime - Singleton<TempNetData>.Instance.roomCreateTime;//获取进入房间时间与房间创建时间的差值
        Debugger.Log("enterTime = " + Singleton<TempNetData>.Instance.roomEnterTime + " createTime = " + Singleton<TempNetData>.Instance.roomCreateTime + "  time = " + temp);
        // A negative difference is treated as zero, which gives the full TIME.
        if (temp < 0)
        {
            temp = 0;
        }
        // The difference is divided by 1000 so it can be compared with TIME in seconds; for
        // example, 12300 becomes 12.3.
        float roomTime = temp / 1000.0f;//进入房间时经过的时间
        if (roomTime > UITimeController.TIME)//经过的时间大于房间时间
        {
            Debugger.Log("&&RoomTest&&   房间已经关闭");
            Singleton<TempNetData>.Instance.clear();
			Time_BG.SetActive(false);
            return;
        }
        
        float lastTime = (float)(UITimeController.TIME - roomTime); //剩余时间

        int lastTimeInt = (int)lastTime;
        Debugger.Log("&&RoomTest&& roomEnterTime = " + Singleton<TempNetData>.Instance.roomEnterTime + "  roomTime = " + Singleton<TempNetData>.Instance.roomCreateTime);
        Debugger.Log("roomTime " + roomTime + "  lastTime " + lastTime);
        // The fractional part delays the first tick so that ticks fall on whole seconds. With 12.3
        // elapsed, 17.7 remain: the label shows 17 and the first decrement comes after 0.7
        // seconds.
        float startScendTime = lastTime - lastTimeInt;//剩余的时间秒段

        time = lastTimeInt;
        Debugger.Log("time " + time + " lastTimeInt  " + lastTimeInt);
        Label_time.text = getTimeString(time);
        // With zero elapsed time the fraction is 0, so the delay is set to a full second to avoid
        // an immediate first tick.
        if(temp == 0)
        {
            startScendTime = 1;
        }
        // Cancelling first stops a repeated call from running two tick chains at once.
        CancelInvoke("updateTime");
        InvokeRepeating("updateTime", startScendTime, 1.0f);

        
    }

    public void EndTime()
    {
        Debugger.Log("EndTime");
        CancelInvoke("updateTime");
        CancelInvoke("updateDeadTime");
        Time_BG.SetActive(false);
        DeadTime_BG.SetActive(false);

		if(TimeBg10Node){
			TimeBg10Node.SetActive(false);
		}

		if(Label_time){
			Label_time.color = new Color32(255, 255, 255, 255);
		}
    }

    public void endTimeButServerNoFlagdeal()
    {
        // Cancels any other pending delayed call to itself. The conditions are checked again here
        // because they may have changed during the 3 second delay scheduled by updateTime.
        CancelInvoke("endTimeButServerNoFlagdeal");
        if (Singleton<GameValues>.Instance.OnNet && GameLogic.ModeManager.getModeLimited() && Singleton<TempNetData>.Instance.isInGame && Singleton<NetDataCache>.Instance.getTimeTriaEnd() == 2)
        {
            if (GameLogic.ModeManager.getModeType() == EModeType.eOneLimited)
            {
				GameConfigs.showSingleLimitedResultView(GameConfigs.GameOverType.GameOver);
            }

            else
            {
				GameConfigs.RoomNetTimeOver(GameConfigs.GameOverType.GameOver);
            }
        }
    }

    public void start5V5DeadTime()
    {
        // Unlike startDeadTime, this always starts the countdown, whatever round time remains.
        deadtime = DEADTIME;
        Singleton<GuideManager>.Instance.removeChooseSkillLabel();
        Singleton<SkillManager>.Instance.SkillObject.SetActive(false);
        DeadTime_BG.SetActive(true);
        Label_DeadTime.text = deadtime.ToString();
        InvokeRepeating("updateDeadTime", 1f, 1f);
    }

    public void startDeadTime()
    {
        // With under 10 round seconds left, no death countdown starts: the round timers stop and
        // the end handler runs at once.
        if (time < 10)
        {
            CancelInvoke("updateTime");
            CancelInvoke("updateDeadTime");
            Time_BG.SetActive(false);
            DeadTime_BG.SetActive(false);
			
			if(TimeBg10Node){
				TimeBg10Node.SetActive(false);
			}
			
			if(Label_time){
				Label_time.color = new Color32(255, 255, 255, 255);
			}
            
            Debugger.Log("EndTime Invoke endTimeButServerNoFlagdeal");
            endTimeButServerNoFlagdeal();
        }
        else {
            deadtime = DEADTIME;
            Debugger.Log("&&RoomTest&& startDeadTime 1");
            Debugger.Log("&&RoomTest&& startDeadTime 2");
            Singleton<GuideManager>.Instance.removeChooseSkillLabel();
            Singleton<SkillManager>.Instance.SkillObject.SetActive(false);
            DeadTime_BG.SetActive(true);
            Label_DeadTime.text = deadtime.ToString();

            InvokeRepeating("updateDeadTime", 1f, 1f);
            Debugger.Log("&&RoomTest&& startDeadTime 3");
        }
    }

    void updateTime()
    {
        // time counts down through 0, so the round ends on the tick after 00:00 is shown, when
        // time reaches -1.
        time--;
        if (time < 0)
        {
            Debugger.Log("&&RoomTest&& updateTime");
            EndTime();
            if (Singleton<GameValues>.Instance.OnNet && GameLogic.ModeManager.getModeLimited() && Singleton<TempNetData>.Instance.isInGame && Singleton<NetDataCache>.Instance.getTimeTriaEnd() == 2)
            {
                Debugger.Log("EndTime Invoke endTimeButServerNoFlagdeal");
                Invoke("endTimeButServerNoFlagdeal", 3f);
            }
        }
        else
        {
            // The label is red below 60 seconds; with TIME at 30 this applies from the first tick.
            if (time < 60 && time >= 0 && Label_time)
                Label_time.color = new Color32(255, 0, 0, 255);
			// From 10 seconds down, the centered node is shown once and then mirrors the time
			// text.
			if(time <=10 && time >=0 && Time10NodeLabel && TimeBg10Node){
				if(!TimeBg10Node.activeSelf){
					TimeBg10Node.SetActive(true);
					Time10NodeLabel.gameObject.SetActive(true);
				}
				if(Time10NodeLabel){
					Time10NodeLabel.text = this.getTimeString(time);
				}
			}

            Label_time.text = getTimeString(time);
        }
    }

    void updateDeadTime()
    {
        // The label starts at 5 and shows 4, 3, 2 and 1 on later ticks. The fifth tick hides the
        // panel and clears the match data and objects.
        deadtime--;
        if (deadtime <= 0)//销毁玩家，销毁资源
        {
            CancelInvoke("updateDeadTime");
            DeadTime_BG.SetActive(false);
            Singleton<NetDataCache>.Instance.clearNetData();
            Singleton<FoodsManager>.Instance.reset();
            Singleton<EnemyManager>.Instance.Clear();
            NGUITools.DestroyChildren(Singleton<GameValues>.Instance.AIObjects.transform);
            Singleton<BabyManager>.Instance.clear();
            Singleton<EnemyManager>.Instance.isShowingMachine = false;
            isDeadTimeEnd = true;
            Debugger.Log("updateDeadTime     " + isDeadTimeEnd);
        }
        else
        {
            Label_DeadTime.text = deadtime.ToString();
        }
    }

    string getTimeString(int _time)
    {

        // Formats as two-digit minutes and seconds: 75 gives 01:15 and 5 gives 00:05.
        int min = _time / 60;
        int second = _time % 60;
        string secondStr = second < 10 ? "0" + second.ToString() : second.ToString();
        string minStr = min < 10 ? "0" + min.ToString() : min.ToString();
        string timeStr = minStr + ":" + secondStr;
        return timeStr;

    }

    public void updateUILanguage()
    {
        // Time10LabelContent must be assigned; Label_revive may be null.
        Time10LabelContent.text = Singleton<LanguageManager>.Instance.getLanguageByTID("willend_des");
        if (Label_revive != null)
            Label_revive.text = Singleton<LanguageManager>.Instance.getLanguageByTID("reborn_countdown");
    }
}
