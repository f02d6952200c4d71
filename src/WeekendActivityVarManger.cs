/*
 * Holds the weekend activity state in a singleton: open flags, dates, score limit, game type, and
 * lists of exchange and achievement items. The Put methods add items only when their id is not yet
 * stored, so the first copy of an id stays. Display getters build new ordered lists and leave the
 * stored lists in insertion order, while the id lookups search the stored lists and return null on
 * a miss.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeekendActivityVarManger : Singleton<WeekendActivityVarManger>
{
    public int weekendScoreNum = 0;
    /// <summary>
    /// 活动是否开启
    /// </summary>
    public int weekendActivityIsAcitve;
    public string weekendStartDate = string.Empty;
    public string weekendEndDate = string.Empty;
    /// <summary>
    /// 兑换是否开启
    /// </summary>
    public int weekendExchangeStatus;
    public string weeknedExchangeStartDate = string.Empty;
    public string weenkendExchangeEndDate = string.Empty;
    /// <summary>
    /// 活动兑换分限制
    /// </summary>
    public int scoreLimit = 0;
    //玩法类型
    public int activityGame = 0;

    public List<DoubleEggActivityVarDataItem> allWeekendExchangeItems = new List<DoubleEggActivityVarDataItem>();
    public List<DoubleEggAchievementVarDataItem> allWeekendAchievementItems = new List<DoubleEggAchievementVarDataItem>();

    public void PutWeekendItem(DoubleEggActivityVarDataItem item)
    {
        // A later item with an exChangeId already stored is dropped and does not replace the
        // stored one.
        if (!HasHaveExchangeItem(item))
            allWeekendExchangeItems.Add(item);
    }

    public bool HasHaveExchangeItem(DoubleEggActivityVarDataItem item)
    {
        for (int i = 0; i < allWeekendExchangeItems.Count; i++)
        {
            if (item.exChangeId == allWeekendExchangeItems[i].exChangeId)
                return true;
        }
        return false;
    }

    public List<DoubleEggAchievementVarDataItem> SortAchievementData()
    {
        // Three passes build a new list: status 2 first, then 1, then 3, each in stored order;
        // other statuses are left out. Example: statuses [1, 3, 2, 0] give [third, first, second].
        List<DoubleEggAchievementVarDataItem> tempAchievementList = new List<DoubleEggAchievementVarDataItem>();
        for (int i = 0; i < this.allWeekendAchievementItems.Count; ++i)
        {
            if (this.allWeekendAchievementItems[i].achievementStatus == 2)
                tempAchievementList.Add(this.allWeekendAchievementItems[i]);
        }
        for (int i = 0; i < this.allWeekendAchievementItems.Count; ++i)
        {
            if (this.allWeekendAchievementItems[i].achievementStatus == 1)
                tempAchievementList.Add(this.allWeekendAchievementItems[i]);
        }
        for (int i = 0; i < this.allWeekendAchievementItems.Count; ++i)
        {
            if (this.allWeekendAchievementItems[i].achievementStatus == 3)
                tempAchievementList.Add(this.allWeekendAchievementItems[i]);
        }

        return tempAchievementList;
    }

    public bool HasHaveAchievementItem(DoubleEggAchievementVarDataItem item)
    {
        for (int i = 0; i < this.allWeekendAchievementItems.Count; ++i)
        {
            if (item.achievementId == this.allWeekendAchievementItems[i].achievementId)
                return true;
        }

        return false;
    }

    /// <summary>
    /// 活动是否开启
    /// </summary>
    public int WeekendActivityIsOpen()
    {
        // Int form of IsActivityOpen: 1 when open, else 0.
        if (IsActivityOpen())
            return 1;
        return 0;
    }
    /// <summary>
    /// 兑换是否开启
    /// </summary>
    public bool IsExchangeIsOpen()
    {
        if (weekendExchangeStatus == 1)
            return true;
        return false;
    }
    /// <summary>
    /// 活动是否开启
    /// </summary>
    public bool IsActivityOpen()
    {
        if (weekendActivityIsAcitve == 1)
            return true;
        return false;
    }

    public void PutAchievementItemData(DoubleEggAchievementVarDataItem item)
    {
        // Same rule as PutWeekendItem: an achievementId already stored is neither added again nor
        // replaced.
        if (!HasHaveAchievementItem(item))
            allWeekendAchievementItems.Add(item);
    }
    /** 
     * 成就列表的排序在客户端完成，不交给服务器
     * 
     * 排序时另外申请一个数组返回，原列表保持不变
     * 
     * 原因 : 成就显示的载体是预置件列表  并且会反复的销毁
     * 需要一个中间层来管理显示用的数组，避免数组下标越界访问
     **/

    /// <summary>
    /// 获得活动成就列表
    /// </summary>
    public List<DoubleEggAchievementVarDataItem> GetAllWeekendAchievementItems()
    {
        // Items whose status is not 1, 2 or 3 never reach this list, though
        // GetWeekendAchievementVarDataItem still finds them.
        return SortAchievementData();
    }

    /// <summary>
    /// 按id获得活动成就项
    /// </summary>
    public DoubleEggAchievementVarDataItem GetWeekendAchievementVarDataItem(int achievementId)
    {
        // Searches the stored, unsorted list.
        for (int i = 0; i < allWeekendAchievementItems.Count; i++)
        {
            if (achievementId == allWeekendAchievementItems[i].achievementId)
                return allWeekendAchievementItems[i];
        }

        return null;
    }

    /// <summary>
    /// 获得活动兑换列表
    /// </summary>
    public List<DoubleEggActivityVarDataItem> GetAllWeekendExchangeItemsOfWeekend()
    {
        // Returns the stored list itself, not a copy, so changes made by callers affect this
        // manager.
        return allWeekendExchangeItems;
    }

    /// <summary>
    /// 获得活动兑换列表顺序
    /// </summary>
    public List<DoubleEggActivityVarDataItem> GetAllOrderWeekendExchangeItemsOfWeekend()
    {
        // New list with status 1 items first, then status 0, each in stored order; other statuses
        // are dropped. Example: [0, 1, 1] gives [second, third, first].
        List<DoubleEggActivityVarDataItem> tempList = new List<DoubleEggActivityVarDataItem>();
        for (int i = 0; i < GetAllWeekendExchangeItemsOfWeekend().Count; i++)
        {
            DoubleEggActivityVarDataItem item = GetAllWeekendExchangeItemsOfWeekend()[i];
            if (item.exChangeSta == 1)
                tempList.Add(item);
        }

        for (int i = 0; i < GetAllWeekendExchangeItemsOfWeekend().Count; i++)
        {
            DoubleEggActivityVarDataItem item = GetAllWeekendExchangeItemsOfWeekend()[i];
            if (item.exChangeSta == 0)
                tempList.Add(item);
        }

        return tempList;
    }

    /// <summary>
    /// 按id获得活动兑换项
    /// </summary>
    public DoubleEggActivityVarDataItem GetWeekendExchangeItemOfExchangeId(int exchangeId)
    {
        // Returns null when no item has this id.
        for (int i = 0; i < allWeekendExchangeItems.Count;i++ )
        {
            if (exchangeId == allWeekendExchangeItems[i].exChangeId)
                return allWeekendExchangeItems[i];
        }

        return null;
    }



    public bool IsShowActivity()
    {
        bool isShow = false;
        // True when either flag is 1, so the activity stays visible while exchange is open even
        // when its own flag is 0. The result is logged at error level on every call.
        if (weekendActivityIsAcitve == 1)
        {
            isShow = true;
        }
        else if (weekendExchangeStatus == 1)
        {
            isShow = true;
        }
        else
        {
            isShow = false;
        }
        Debug.LogError("isShowisShowisShowisShow========" + isShow);
        return isShow;
    }

}
