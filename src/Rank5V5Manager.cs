/*
 * Runs the 5v5 kill scoreboard. Start offsets the panel on heteromorphic screens, fills the fixed
 * labels from LanguageManager, and finds the win and kill score rows, then chooses their activity
 * sprite or hides them. Each update5V5Online pulls the red and blue score lists from NetDataCache,
 * raises the team kill totals held in TempNetData, tracks the local player and each team's top
 * killer, and fills the count labels. calculateRank5V5PositionAndData then resizes the background
 * and moves the rows, showing zero, one or two top-killer rows depending on which teams have
 * kills. clearLabelDifValue resets the labels and the tracked entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class Rank5V5Manager : MonoBehaviour
{
    public UILabel teamWinDifkillNum;

    public UILabel ownCharacter;

    public UILabel ownKilledNum;

    public UILabel enemyCharacter;

    public UILabel enemyKilledNum;

    public UILabel ownFistNumName;

    public UILabel ownFistNum;

    public UISprite ownFistMvp;

    public UILabel enemyFistNumName;

    public UILabel enemyFistNum;

    public UISprite enemyFistMvp;

    public UILabel myKillScoreCharacter;

    public UILabel myKilledNum;

    public GameObject line;

    public GameObject line1;

    public GameObject ownFistNumNode;

    public GameObject enemyFistNumNode;

    public GameObject meNode;

    public UISprite rank5V5bg;

    /// <summary>
    /// Latest red and blue lists from NetDataCache, replaced on each update5V5Online.
    /// </summary>
    private List<ScoreData> rankRedList;

    private List<ScoreData> rankBlueList;

    private bool isHeteromorphism;

    private Vector3 startPos;

    private ScoreData meItem = new ScoreData();

    private ScoreData redFistNumItem = new ScoreData();

    private ScoreData blueFistNumItem = new ScoreData();

    private GameObject winObj;

    private GameObject killObj;

    private UILabel winLabel;

    private UILabel killLabel;

    private UISprite winSprite;

    private UISprite killSprite;

    /// <summary>
    /// Vertical step between the me row, the kill row and the win row. It is static and set again
    /// in each Start.
    /// </summary>
    private static Vector3 offset;

    /// <summary>
    /// Static, so it is shared by all instances and keeps its last value when the activity lookup
    /// in Start returns null.
    /// </summary>
    private static bool isActivityOpen;

    /// <summary>
    /// Shrinks the background by 72 while no activity is open and the score rows are hidden.
    /// </summary>
    private static int activityHeight = -72;

    private void Start()
    {
        // Remembers the editor position so the heteromorphic shift, 40 units to the left, is
        // applied from it.
        startPos = base.gameObject.transform.localPosition;
        isHeteromorphism = Singleton<AndroidNativeUtils>.Instance.isHeteromorphism();
        if (isHeteromorphism)
        {
            base.gameObject.transform.localPosition = new Vector3(startPos.x - 40f, startPos.y, startPos.z);
        }
        // UnityEngine.Object converts to false when unassigned or destroyed, so optional labels
        // are skipped.
        if ((bool)myKillScoreCharacter)
        {
            myKillScoreCharacter.text = Singleton<LanguageManager>.Instance.getLanguageByTID("myslfy_score_tips");
        }
        if ((bool)ownCharacter)
        {
            ownCharacter.text = Singleton<LanguageManager>.Instance.getLanguageByTID("own_team_character");
        }
        if ((bool)enemyCharacter)
        {
            enemyCharacter.text = Singleton<LanguageManager>.Instance.getLanguageByTID("enemy_team_character");
        }
        offset = new Vector3(0f, -36f, 0f);
        // Start expects children named winScore and killScore, each holding Label1, Label2 and
        // jian. Find returns null for a missing child, and the chained access then throws.
        winObj = base.transform.Find("winScore").gameObject;
        killObj = base.transform.Find("killScore").gameObject;
        winLabel = winObj.transform.Find("Label2").GetComponent<UILabel>();
        killLabel = killObj.transform.Find("Label2").GetComponent<UILabel>();
        winSprite = winObj.transform.Find("jian").GetComponent<UISprite>();
        killSprite = killObj.transform.Find("jian").GetComponent<UISprite>();
        winObj.transform.Find("Label1").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("5v5_win_score");
        killObj.transform.Find("Label1").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("5v5_kill_score");
        // Looks up the activity for game type 5. Each nonzero activityId gives both sprites the
        // name 600 plus the id, so id 4 gives 604. Id 0 hides both score rows and marks the
        // activity closed.
        AllActivityVarItem allActivityVarItemOfActivityGameType = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfActivityGameType(5);
        if (allActivityVarItemOfActivityGameType != null)
        {
            if (allActivityVarItemOfActivityGameType.activityId == 2)
            {
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(winSprite, "heroHead", "602");
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(killSprite, "heroHead", "602");
                isActivityOpen = true;
            }
            else if (allActivityVarItemOfActivityGameType.activityId == 1)
            {
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(winSprite, "heroHead", "601");
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(killSprite, "heroHead", "601");
                isActivityOpen = true;
            }
            else if (allActivityVarItemOfActivityGameType.activityId == 3)
            {
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(winSprite, "heroHead", "603");
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(killSprite, "heroHead", "603");
                isActivityOpen = true;
            }
            else if (allActivityVarItemOfActivityGameType.activityId == 5)
            {
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(winSprite, "heroHead", "605");
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(killSprite, "heroHead", "605");
                isActivityOpen = true;
            }
            else if (allActivityVarItemOfActivityGameType.activityId != 0)
            {
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(winSprite, "heroHead", (600 + allActivityVarItemOfActivityGameType.activityId).ToString());
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(killSprite, "heroHead", (600 + allActivityVarItemOfActivityGameType.activityId).ToString());
                isActivityOpen = true;
            }
            else
            {
                isActivityOpen = false;
                winObj.gameObject.SetActive(false);
                killObj.gameObject.SetActive(false);
            }
        }
    }

    public void initActivityCompnent()
    {
    }

    public void initView()
    {
    }

    public void removeView()
    {
        // Destroys the parent object together with all its children, this component included.
        Object.Destroy(base.transform.parent.gameObject);
    }

    public void clearLabelDifValue()
    {
        Debugger.Log("clearLabelDifValue......");
        if ((bool)ownKilledNum)
        {
            ownKilledNum.text = "0";
        }
        if ((bool)enemyKilledNum)
        {
            enemyKilledNum.text = "0";
        }
        if ((bool)ownFistNum)
        {
            ownFistNum.text = "0";
        }
        if ((bool)enemyFistNum)
        {
            enemyFistNum.text = "0";
        }
        if ((bool)myKilledNum)
        {
            myKilledNum.text = "0";
            // killLabel is reset under the myKilledNum check, so it stays untouched when
            // myKilledNum is unassigned.
            killLabel.text = "0";
        }
        if ((bool)teamWinDifkillNum)
        {
            teamWinDifkillNum.text = "0";
        }
        // Fresh entries restart top-killer tracking, since update5V5Online only replaces an entry
        // on a higher kill count.
        meItem = new ScoreData();
        redFistNumItem = new ScoreData();
        blueFistNumItem = new ScoreData();
    }

    public void update5V5Online()
    {
        rankRedList = Singleton<NetDataCache>.Instance.getRank5V5RedList();
        rankBlueList = Singleton<NetDataCache>.Instance.getRank5V5BlueList();
        // An empty list skips that team entirely, leaving its stored total and top killer as they
        // were.
        if (rankRedList.Count > 0)
        {
            int redKills = 0;
            for (int i = 0; i < rankRedList.Count; i++)
            {
                redKills += rankRedList[i].killed;
                // The local player is recognised by entity id; if it appears in neither list,
                // meItem keeps its previous value.
                if (rankRedList[i].eid == Singleton<TempNetData>.Instance.entityId)
                {
                    meItem = rankRedList[i];
                }
                // Only strictly more kills replace the top killer, so on a tie the player listed
                // first stays. The entry persists across calls until clearLabelDifValue.
                if (redFistNumItem.killed < rankRedList[i].killed)
                {
                    redFistNumItem = rankRedList[i];
                }
            }
            // The stored total only ever rises: a list summing to 7 after a stored 9 leaves 9.
            if (redKills > Singleton<TempNetData>.Instance.redAllKills)
            {
                Singleton<TempNetData>.Instance.redAllKills = redKills;
            }
        }
        if (rankBlueList.Count > 0)
        {
            int blueKills = 0;
            for (int j = 0; j < rankBlueList.Count; j++)
            {
                blueKills += rankBlueList[j].killed;
                if (rankBlueList[j].eid == Singleton<TempNetData>.Instance.entityId)
                {
                    meItem = rankBlueList[j];
                }
                if (blueFistNumItem.killed < rankBlueList[j].killed)
                {
                    blueFistNumItem = rankBlueList[j];
                }
            }
            if (blueKills > Singleton<TempNetData>.Instance.blueAllKills)
            {
                Singleton<TempNetData>.Instance.blueAllKills = blueKills;
            }
        }
        // Which total goes to own and which to enemy depends on the local entity's team, as
        // reported by Utils.isRed and Utils.isBlue.
        if (Utils.isBlue(Singleton<TempNetData>.Instance.entityId) && (bool)teamWinDifkillNum)
        {
            teamWinDifkillNum.text = Singleton<TempNetData>.Instance.blueAllKills.ToString();
        }
        if (Utils.isRed(Singleton<TempNetData>.Instance.entityId) && (bool)teamWinDifkillNum)
        {
            teamWinDifkillNum.text = Singleton<TempNetData>.Instance.redAllKills.ToString();
        }
        if (Utils.isRed(Singleton<TempNetData>.Instance.entityId) && (bool)ownKilledNum)
        {
            // enemyKilledNum is written under the ownKilledNum check only.
            ownKilledNum.text = Singleton<TempNetData>.Instance.redAllKills.ToString();
            enemyKilledNum.text = Singleton<TempNetData>.Instance.blueAllKills.ToString();
        }
        if (Utils.isBlue(Singleton<TempNetData>.Instance.entityId) && (bool)ownKilledNum)
        {
            ownKilledNum.text = Singleton<TempNetData>.Instance.blueAllKills.ToString();
            enemyKilledNum.text = Singleton<TempNetData>.Instance.redAllKills.ToString();
        }
        if ((bool)myKilledNum && meItem != null)
        {
            myKilledNum.text = meItem.killed.ToString();
            // killLabel is capped at 10, so 13 kills show 10 there while myKilledNum shows the
            // full 13.
            int maxShownKills = 10;
            if (meItem.killed <= maxShownKills)
            {
                killLabel.text = meItem.killed.ToString();
            }
            else
            {
                killLabel.text = maxShownKills.ToString();
            }
        }
        // Passes the field entries, which the method receives as parameters of the same names.
        calculateRank5V5PositionAndData(redFistNumItem, blueFistNumItem);
    }

    /// <summary>
    /// Returns -72 while no activity is open and 0 otherwise; the result is added to each
    /// background height.
    /// </summary>
    public int isAddAvtivityHeight()
    {
        int result;
        if (!isActivityOpen)
        {
            result = activityHeight;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    public void calculateRank5V5PositionAndData(ScoreData redFistNumItem, ScoreData blueFistNumItem)
    {
        // Layout is only touched when all five of these nodes are assigned.
        if ((bool)line && (bool)ownFistNumNode && (bool)enemyFistNumNode && (bool)meNode && (bool)rank5V5bg)
        {
            // No kills on either side: no top-killer rows, and the background is 142 plus the
            // activity adjustment, so 70 when no activity is open. meNode at -53 puts the kill row
            // at -89 and the win row at -125.
            if (Singleton<TempNetData>.Instance.blueAllKills == 0 && Singleton<TempNetData>.Instance.redAllKills == 0)
            {
                line1.SetActive(false);
                rank5V5bg.height = 142 + isAddAvtivityHeight();
                line.transform.localPosition = new Vector3(line.transform.localPosition.x, -35f, line.transform.localPosition.z);
                meNode.transform.localPosition = new Vector3(meNode.transform.localPosition.x, -53f, meNode.transform.localPosition.z);
                killObj.transform.localPosition = meNode.transform.localPosition + offset;
                winObj.transform.localPosition = killObj.transform.localPosition + offset;
                if ((bool)ownFistNumNode)
                {
                    ownFistNumNode.SetActive(false);
                }
                if ((bool)enemyFistNumNode)
                {
                    enemyFistNumNode.SetActive(false);
                }
            }
            else if (Singleton<TempNetData>.Instance.blueAllKills == 0 && Singleton<TempNetData>.Instance.redAllKills > 0)
            {
                // Only red has kills: one top-killer row at -52, shown as own or enemy depending
                // on the local team. The background is 177 plus the adjustment, and meNode sits at
                // -88.
                line1.SetActive(true);
                rank5V5bg.height = 177 + isAddAvtivityHeight();
                line.transform.localPosition = new Vector3(line.transform.localPosition.x, -70f, line.transform.localPosition.z);
                meNode.transform.localPosition = new Vector3(meNode.transform.localPosition.x, -88f, meNode.transform.localPosition.z);
                killObj.transform.localPosition = meNode.transform.localPosition + offset;
                winObj.transform.localPosition = killObj.transform.localPosition + offset;
                if (Utils.isRed(Singleton<TempNetData>.Instance.entityId))
                {
                    ownFistNumNode.SetActive(true);
                    ownFistNumNode.transform.localPosition = new Vector3(ownFistNumNode.transform.localPosition.x, -52f, ownFistNumNode.transform.localPosition.z);
                    enemyFistNumNode.SetActive(false);
                    setOwnItemNameKillNum(redFistNumItem);
                }
                else
                {
                    enemyFistNumNode.SetActive(true);
                    enemyFistNumNode.transform.localPosition = new Vector3(enemyFistNumNode.transform.localPosition.x, -52f, enemyFistNumNode.transform.localPosition.z);
                    ownFistNumNode.SetActive(false);
                    setEnemyItemNameKillNum(redFistNumItem);
                }
            }
            else if (Singleton<TempNetData>.Instance.redAllKills == 0 && Singleton<TempNetData>.Instance.blueAllKills > 0)
            {
                // Mirror of the red-only case, using blue's top killer.
                line1.SetActive(true);
                rank5V5bg.height = 177 + isAddAvtivityHeight();
                line.transform.localPosition = new Vector3(line.transform.localPosition.x, -70f, line.transform.localPosition.z);
                meNode.transform.localPosition = new Vector3(meNode.transform.localPosition.x, -88f, meNode.transform.localPosition.z);
                killObj.transform.localPosition = meNode.transform.localPosition + offset;
                winObj.transform.localPosition = killObj.transform.localPosition + offset;
                if (Utils.isBlue(Singleton<TempNetData>.Instance.entityId))
                {
                    ownFistNumNode.SetActive(true);
                    ownFistNumNode.transform.localPosition = new Vector3(ownFistNumNode.transform.localPosition.x, -52f, ownFistNumNode.transform.localPosition.z);
                    enemyFistNumNode.SetActive(false);
                    setOwnItemNameKillNum(blueFistNumItem);
                }
                else
                {
                    enemyFistNumNode.SetActive(true);
                    enemyFistNumNode.transform.localPosition = new Vector3(enemyFistNumNode.transform.localPosition.x, -52f, enemyFistNumNode.transform.localPosition.z);
                    ownFistNumNode.SetActive(false);
                    setEnemyItemNameKillNum(blueFistNumItem);
                }
            }
            else if (Singleton<TempNetData>.Instance.blueAllKills > 0 && Singleton<TempNetData>.Instance.redAllKills > 0)
            {
                // Both teams have kills: the own row sits at -52 and the enemy row at -84, meNode
                // at -120, and the background is 212 plus the adjustment. Each extra row adds 35
                // to the height.
                line1.SetActive(true);
                rank5V5bg.height = 212 + isAddAvtivityHeight();
                line.transform.localPosition = new Vector3(line.transform.localPosition.x, -102f, line.transform.localPosition.z);
                meNode.transform.localPosition = new Vector3(meNode.transform.localPosition.x, -120f, meNode.transform.localPosition.z);
                killObj.transform.localPosition = meNode.transform.localPosition + offset;
                winObj.transform.localPosition = killObj.transform.localPosition + offset;
                ownFistNumNode.SetActive(true);
                ownFistNumNode.transform.localPosition = new Vector3(ownFistNumNode.transform.localPosition.x, -52f, ownFistNumNode.transform.localPosition.z);
                enemyFistNumNode.SetActive(true);
                enemyFistNumNode.transform.localPosition = new Vector3(enemyFistNumNode.transform.localPosition.x, -84f, enemyFistNumNode.transform.localPosition.z);
                // Equal top kill counts show no MVP mark on either side.
                if (redFistNumItem.killed == blueFistNumItem.killed)
                {
                    if (Utils.isRed(Singleton<TempNetData>.Instance.entityId))
                    {
                        setOwnItemNameKillNum(redFistNumItem);
                        setEnemyItemNameKillNum(blueFistNumItem);
                    }
                    else
                    {
                        setOwnItemNameKillNum(blueFistNumItem);
                        setEnemyItemNameKillNum(redFistNumItem);
                    }
                    if ((bool)ownFistMvp)
                    {
                        ownFistMvp.gameObject.SetActive(false);
                    }
                    if ((bool)enemyFistMvp)
                    {
                        enemyFistMvp.gameObject.SetActive(false);
                    }
                }
                else if (Utils.isRed(Singleton<TempNetData>.Instance.entityId))
                {
                    setOwnItemNameKillNum(redFistNumItem);
                    setEnemyItemNameKillNum(blueFistNumItem);
                    if (redFistNumItem.killed > blueFistNumItem.killed)
                    {
                        ownFistMvp.gameObject.SetActive(true);
                        enemyFistMvp.gameObject.SetActive(false);
                    }
                    else
                    {
                        ownFistMvp.gameObject.SetActive(false);
                        enemyFistMvp.gameObject.SetActive(true);
                    }
                }
                else
                {
                    setOwnItemNameKillNum(blueFistNumItem);
                    setEnemyItemNameKillNum(redFistNumItem);
                    if (redFistNumItem.killed < blueFistNumItem.killed)
                    {
                        ownFistMvp.gameObject.SetActive(true);
                        enemyFistMvp.gameObject.SetActive(false);
                    }
                    else
                    {
                        ownFistMvp.gameObject.SetActive(false);
                        enemyFistMvp.gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    public void setOwnItemNameKillNum(ScoreData item)
    {
        // Entries with no kills leave the previous name and count in place.
        if (item.killed > 0)
        {
            ownFistNumName.text = item.name;
            ownFistNum.text = item.killed.ToString();
        }
    }

    public void setEnemyItemNameKillNum(ScoreData item)
    {
        if (item.killed > 0)
        {
            enemyFistNumName.text = item.name;
            enemyFistNum.text = item.killed.ToString();
        }
    }

    /// <summary>
    /// Latest entry matched to the local player, or a fresh one until the player is found or after
    /// clearLabelDifValue.
    /// </summary>
    public ScoreData MeItem
    {
        get
        {
            return meItem;
        }
    }
}
