/*
 * Turns server activity replies into client state and opens the activity panel. Each handler hides
 * the loading indicator and deserializes the reply's JSON. It copies each activity's score into
 * the shared activity variable store by activity id, sets the chosen activity and opens
 * UI_DoubleDenierPanel. The parsed reply is kept in a static field so other code can read it
 * later.
 */
using LitJson;
using UnityEngine;

public class BufferManager
{
    public const bool BUFFER_LOGIC = true;

    /// <summary>
    /// Set by ClickWeekendActivityLogic as soon as a reply parses, even when its data part is null.
    /// </summary>
    public static NewSyncActivityDataBase weekData;

    public static NewSyncActivityDataBase doubleEgg = null; //刚进游戏得到后台任务数据 

    /// <summary>
    /// When true, the handlers close the current UI before opening the panel, so it replaces the
    /// top UI instead of stacking on it.
    /// </summary>
    public static bool popUI = false;

    public static DoubleEggAchieveConfig achieveInfo = new DoubleEggAchieveConfig();       //成就任务配置

    public static System.Collections.Generic.List<WeekActivityConfig> weekActivityList = new System.Collections.Generic.List<WeekActivityConfig>();  //周末成就任务配置

    public static void ClickWeekendActivityLogic(NetData netData)
    {
        UIManager.showLoading(false);
        if (netData != null && netData._data != null)
        {
            NewSyncActivityDataBase base2 = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
            weekData = base2;
            if (base2.data != null)
            {
                if (base2.data.activityList != null)
                {
                    for (int i = 0; i < base2.data.activityList.Length; i++)
                    {
                        // The store must already hold an entry for every returned activityId,
                        // because the score is written straight into the looked-up item.
                        Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(base2.data.activityList[i].activityId).score = base2.data.activityList[i].score;
                    }
                }
                // The weekend path always preselects activity 1, while the other handler takes the
                // user's first activity item.
                ActivityConstant.CurChooseActivityId = 1;
                if (popUI)
                {
                    UIManager.PopUI();
                }
                UIManager.CreateUI(UIType.UI_DoubleDenierPanel);
            }
        }
    }

    public static void OpenDoubleDenierLogic(NetData netData)
    {
        UIManager.showLoading(false);
        if (netData != null && netData._data != null)
        {
            NewSyncActivityDataBase base2 = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
            if (base2.data != null)
            {
                // Unlike weekData, this is only kept when the reply has a data part.
                doubleEgg = base2;
                if (base2.data.activityList != null)
                {
                    for (int i = 0; i < base2.data.activityList.Length; i++)
                    {
                        Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(base2.data.activityList[i].activityId).score = base2.data.activityList[i].score;
                    }
                }
                // This needs the user's activity item list to be non-empty, because it reads index
                // 0.
                ActivityConstant.CurChooseActivityId = Singleton<UserDataManager>.Instance.GetActivityVarItems()[0].ActivityId;
                if (popUI)
                {
                    UIManager.PopUI();
                }
                UIManager.CreateUI(UIType.UI_DoubleDenierPanel);
            }
        }
    }
}
