/*
 * Shows kill notices as a stack of at most three rows, each removed after five seconds. New
 * notices wait in killList; Update moves them into showObj with matching timers in showTimeList
 * and tweens rows between slots in posList. isMoving stops all processing until the last tween
 * finishes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// 被杀玩家击杀黄色的提示走马灯。每局游戏有两个；创建后会移动到屏幕下边不显示。
/// 击杀播报出现（调用OpenBoard()）之后会试图出现在屏幕上边即可以看到。不过如果有排行板，黄色击杀走马灯会随着、
/// 排行榜一起下滑，保证总在排行板下边。动画过程中不可以接受走马灯了。
/// 上边的更紧急，新出现的挤下去。
/// 每个荧荧惹都绑定了本脚本。
public class KillBoardControl : MonoBehaviour
{
    /// <summary>
    /// Queued notices not yet on screen; index 0 is shown next.
    /// </summary>
    private List<KillBroadCast> killList = new List<KillBroadCast>();
    /// <summary>
    /// Seconds each row has been shown, in step with showObj by index.
    /// </summary>
    private List<float> showTimeList = new List<float>();
    private List<GameObject> showObj = new List<GameObject>();

    /// <summary>
    /// A full stack lets the oldest row give way only after it has shown for this many seconds.
    /// </summary>
    private float canRemoveTime = 1f;
    private float showMaxTime = 5f;
    private int infoMaxCount = 3;
    //是否处于下沉状态中 
    private bool isMoving = false;

    /// <summary>
    /// Four slots 40 units apart; the fourth is only where an extra row starts before sliding up.
    /// </summary>
    private List<Vector3> posList = new List<Vector3>();
    private Transform rankUi;

    void Start()
    {
        try
        {
            // If the rank UI does not exist, Find returns null and .transform throws; the catch
            // leaves rankUi null so CorrectPos does nothing.
            rankUi = GameObject.Find("UI Root/rankBattleRoyale(Clone)").transform;

        }
        catch (Exception)
        {
        }
        CorrectPos();

        posList.Add(new Vector3(-275f, -50f, 0f));
        posList.Add(new Vector3(-275f, -90f, 0f));
        posList.Add(new Vector3(-275f, -130f, 0f));
        posList.Add(new Vector3(-275f, -170f, 0f));
    }

    void OnDestory()
    {
        isMoving = true;
        StopAllCoroutines();
    }

    void Update()
    {
        if( isMoving ){
            return;
        }
        // Expiry wins over adding: a row past five seconds is removed and the frame ends, so
        // timers do not advance that frame.
        if(showTimeList.Count>0 && showTimeList[0] > showMaxTime)
        {
            if(showTimeList.Count > 1){
                removeKillInfo();
                checkInfoPos();
            }else{
                removeKillInfo();
            }
            return;
        }
        if(killList.Count>0)
        {
            // With three rows and a queue, the oldest row is swapped out once it has shown for
            // over one second, and the rows slide up.
            if(showObj.Count >= infoMaxCount)
            {
                if(showTimeList[0] > canRemoveTime)
                {
                    removeKillInfo();
                    addKillInfo(true);
                    checkInfoPos();
                }
            }
            else
            {
                addKillInfo();
            }
        }
        // Each shown row's timer advances by the frame time.
        for(int i=0;i<showTimeList.Count;i++)
        {
            showTimeList[i] += Time.deltaTime;
        }
    }

    /// <summary>
    /// 箭头方式下沉击杀huang荧荧惹
    /// </summary>
    public void checkInfoPos()
    {
        //直接设置动画移动   目前是点线性移动
        isMoving = true;
        // Every row tweens from the slot below to its own slot over one second, e.g. row 0 from y
        // -90 to -50.
        for(int i=0;i<showObj.Count;i++)
        {
            GameObject tipObj = showObj[i];
            Vector3 currentPos = tipObj.transform.localPosition;
            TweenPosition tp = tipObj.GetComponent<TweenPosition>();
            if(tp != null){
                Destroy(tp);
            }
            tp = tipObj.AddComponent<TweenPosition>();
            tp.from = posList[i+1];
            tp.to = posList[i];
            tp.duration = 1f;
            tp.ResetToBeginning();
            // Only the last row's tween clears isMoving, so Update stays blocked until the whole
            // stack has moved.
            if( showObj.Count == i + 1){
                EventDelegate.Add( tp.onFinished, ()=>{ isMoving = false;});
            }
            tp.PlayForward();
        }
    }

    /// <summary>
    /// 外面这个NetData的Handler 传来的数据。
    /// </summary>
    public void addKillData(List<KillBroadCast> dataList)
    {
        if(dataList.Count <= 0){
            return;
        }
        // Reporting happens when data arrives, not when it is shown.
        checkReport(dataList);
        killList.AddRange(dataList);
    }

    /// <summary>
    /// 如果是自己，需要判断击杀情况上报
    /// </summary>
    private void checkReport(List<KillBroadCast> dataList){
        // Only the first notice where the local entity is the one killed is reported.
        foreach(KillBroadCast info in dataList){
            if(Singleton<TempNetData>.Instance.entityId == info.eidDeath){
                InfocUtils.reportBattleRoyaleFinish(info.type);
                break;
            }
        }
    }

    /// <summary>
    /// 只负责处理showObj
    /// </summary>
    private void addKillInfo(bool afterRemove = false)
    {
        KillBroadCast info = killList[0];

        GameObject killInfo = NGUITools.AddChild( gameObject, Resources.Load<GameObject>("prefab/Escape/killBoardInfo") );
        showObj.Add(killInfo);
        // After a removal the new row starts one slot lower, e.g. third row at slot 3 (y -170), so
        // checkInfoPos slides it up to slot 2.
        int pos = afterRemove ? showObj.Count : showObj.Count - 1;
        killInfo.transform.localPosition = posList[ pos ];
        showTimeList.Add(0f);

        UISprite jianSprite = killInfo.transform.FindChild("jian").GetComponent<UISprite>();
        UISprite kuluSprite = killInfo.transform.FindChild("kulou").GetComponent<UISprite>();

        killInfo.transform.FindChild("Label2").GetComponent<UILabel>().text = info.nameDeath;
        // Type 1 shows the attacker's name with the arrow sprite; other types show a cause text
        // with the skull sprite in white.
        if(info.type == 1)
        {
            killInfo.transform.FindChild("Label1").GetComponent<UILabel>().text = info.nameAtt;
            jianSprite.gameObject.SetActive(true);
            kuluSprite.gameObject.SetActive(false);
        }
        else
        {
            string killType = string.Empty;
            switch(info.type)
            {
                case 2:
                    killType = Singleton<LanguageManager>.Instance.getLanguageByTID("broadcast_kill_dragon");
                    break;
                case 3:
                    killType = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_title_7");
                    break;
                case 4:
                    // Type 4 uses a fixed literal rather than a language lookup.
                    killType = "圆锯陷阱";
                    break;
                case 5:
                    killType = Singleton<LanguageManager>.Instance.getLanguageByTID("broadcast_kill_poison");
                    break;
                default:
                    killType = Singleton<LanguageManager>.Instance.getLanguageByTID("broadcast_kill_poison");
                    break;
            }
            killInfo.transform.FindChild("Label1").GetComponent<UILabel>().text = killType;
            killInfo.transform.FindChild("Label1").GetComponent<UILabel>().color = Color.white;
            jianSprite.gameObject.SetActive(false);
            kuluSprite.gameObject.SetActive(true);
        }

        // The notice leaves the queue only after its row is built.
        killList.RemoveAt(0);
    }

    private void removeKillInfo()
    {
        // Always drops the oldest row, keeping showObj and showTimeList aligned.
        Destroy(showObj[0]);
        showObj.RemoveAt(0);
        showTimeList.RemoveAt(0);
    }

    private void CorrectPos()
    {
        if(rankUi != null){
            float scaleValue = rankUi.localScale.y;
            if(scaleValue > 1){
                // The board moves down by the rank sprite height times the scale above 1, e.g.
                // scale 1.2 and height 100 move it down 20.
                float Magnitude = scaleValue - 1;
                float distance = rankUi.transform.Find("rank5v5").GetComponent<UISprite>().height * Magnitude;
                transform.localPosition -= new Vector3( 0, distance, 0);
            }
        }
    }
}
