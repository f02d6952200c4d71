/*
 * Keeps the Nian Shou reward table and activity state for the game. GetRewardDatas loads the
 * tab-separated reward resource once and caches it. The person and global getters filter that
 * cache by type and sort by index, caching their own results too. The activity and reward-phase
 * flags are read from activityData and are false while it is null. The remaining helpers format
 * reward text and drive the in-match kill counter.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;


/// <summary>
/// One reward row. rewardStr holds comma-separated "propId:count" pairs, killNum is the threshold,
/// index is the display order, and type separates global from personal rewards.
/// </summary>
public class NianShouRewardDicItem
{
    public int id;
    public int killNum;
    public string rewardStr;
    public int index;
    public int type;
}


public class NianShouDataManager : Singleton<NianShouDataManager>
{
    /// <summary>
    /// Compared with the fifth CSV column to split the table into global and personal lists.
    /// </summary>
    public const int GLOBAL_REWARD_TYPE = 1;
    public const int PERSON_REWARD_TYPE = 2;

    public List<NianShouRewardDicItem> nianShouRewards = new List<NianShouRewardDicItem>();
    public List<NianShouRewardDicItem> nianShouPersonRewards = new List<NianShouRewardDicItem>();
    public List<NianShouRewardDicItem> nianShouGlobalRewards = new List<NianShouRewardDicItem>();
    public bool bigDragonDead = false;
    public DragonActivity activityData = null;
    public int nianShouKill;
    public GameObject killNianShouUi;
    /// <summary>
    /// True only when activityData exists and activityIsActive equals 1.
    /// </summary>
    public bool isActivityActive
    {
        get
        {
            if(activityData !=null)
            {
                return activityData.activityIsActive == 1;

            }
            else
            {
                return false;
            }
        }
    }

    public bool isGetRewardActive
    {
        get
        {
            if (activityData != null)
            {
                return activityData.rewardIsActive == 1;
            }
            else
            {
                return false;
            }
        }
    }

    public void SetBigDragonStatus(bool isDead)
    {
        bigDragonDead = isDead;
    }



    /// <summary>
    /// The cache counts as filled only when Count &gt; 0, so an empty table is reread on every
    /// call. Row 0 is skipped as a header and blank rows are ignored. The columns are id,
    /// rewardStr, killNum, index and type.
    /// </summary>
    public List<NianShouRewardDicItem> GetRewardDatas()
    {
        if (nianShouRewards.Count > 0)
            return nianShouRewards;
        TextAsset txtAsset = (TextAsset)Resources.Load(@"CSV/dragon_activity_reward");
        string text = txtAsset.text;

        string[] rows = text.Split('\n');
        for (int i = 1; i < rows.Length; ++i)
        {
            NianShouRewardDicItem item = new NianShouRewardDicItem();
            if (rows[i] == String.Empty)
                continue;
            string[] row = rows[i].Split('\t');
            item.id = int.Parse(row[0]);
            item.rewardStr = row[1];
            item.killNum = int.Parse(row[2]);
            item.index = int.Parse(row[3]);
            item.type = int.Parse(row[4]);
            nianShouRewards.Add(item);
        }
        return nianShouRewards;
    }

    public List<NianShouRewardDicItem> GetPersonRewardDatas()
    {
        if (nianShouPersonRewards.Count > 0)
            return nianShouPersonRewards;

        List<NianShouRewardDicItem> reward = GetRewardDatas();
        foreach(var item in reward)
        {
            if (item.type == PERSON_REWARD_TYPE)
                nianShouPersonRewards.Add(item);
        }

        // Sorts ascending by index. For example, indexes 3, 1, 2 become 1, 2, 3. The panel takes
        // the last global entry as its maximum.
        nianShouPersonRewards.Sort((NianShouRewardDicItem x,NianShouRewardDicItem y) => { return x.index - y.index; });
        return nianShouPersonRewards;
    }

    public List<NianShouRewardDicItem> GetGlobalRewardDatas()
    {
        if (nianShouGlobalRewards.Count > 0)
            return nianShouGlobalRewards;

        List<NianShouRewardDicItem> reward = GetRewardDatas();
        foreach (var item in reward)
        {
            if (item.type == GLOBAL_REWARD_TYPE)
                nianShouGlobalRewards.Add(item);
        }

        nianShouGlobalRewards.Sort((NianShouRewardDicItem x, NianShouRewardDicItem y) => { return x.index - y.index; });
        return nianShouGlobalRewards;
    }

    /// <summary>
    /// Builds a readable line of the reward id plus "propName*count " for each pair. For example,
    /// "7:5,9:1" lists two items. NianShouGlobalReward sends it with a tracking event after a
    /// claim.
    /// </summary>
    public string GetRewardMessage(NianShouRewardDicItem reward)
    {
        int id = reward.id;
        string itemMessage = string.Empty;

        string rewardStr = reward.rewardStr;
        string[] rewards = rewardStr.Split(',');
        foreach(var r in rewards)
        {
            string[] rInfo = r.Split(':');
            PropDicItem itemDic = Singleton<PropDicDataManager>.Instance.getPropDicItemOfKey(int.Parse(rInfo[0]));
            int itemNum = int.Parse(rInfo[1]);

            itemMessage = itemMessage + itemDic.propName + "*" + itemNum + " ";
        }

        return "奖项ID:" + id + "  奖励：" + itemMessage;
    }

    /// <summary>
    /// True only in the eOneUnlimitedRoomNew mode, in an eLow or eHeigh arena, and while the
    /// activity is active.
    /// </summary>
    public bool canReporteKillNianShou()
    {
        bool isUnSocialMode = GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew;
        return isUnSocialMode && (Singleton<UserDataManager>.Instance.getArenaType() == EArenaType.eLow || Singleton<UserDataManager>.Instance.getArenaType() == EArenaType.eHeigh)
            && isActivityActive;

    }

    public void SetNianShouKillUI(bool active)
    {
        if(killNianShouUi != null)
        {
            killNianShouUi.SetActive(active);
         }
    }

    /// <summary>
    /// Shows or hides the counter using canReporteKillNianShou and writes the count as, for
    /// example, "x12". It does nothing while killNianShouUi is unset.
    /// </summary>
    public void RefreshKillNum()
    {
        if (killNianShouUi != null)
        {
            killNianShouUi.SetActive(canReporteKillNianShou());
            killNianShouUi.transform.Find("Label").GetComponent<UILabel>().text =  "x" + nianShouKill;
        }

    }

    /// <summary>
    /// True only when both the activity and the reward phase are inactive, which includes the case
    /// where activityData is null.
    /// </summary>
    public bool isAbsoluteEnd()
    {
        return !isActivityActive && !isGetRewardActive;
    }

}
