/*
 * Keeps activity records and their exchange entries in memory: the AllActivityVarSystem singleton
 * holds a list of AllActivityVarItem, and each of those holds a list of AllActivityExchangeItem.
 * Data enters only through the Put methods, which append without checking ids, so each lookup
 * returns the first match. The activity lookups return a new empty item when nothing matches,
 * while the exchange lookup returns null. Int flags count as on only when they equal 1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AllActivityExchangeItem
{

    public int exchangeId;
    public int exchangePropId; //对换物品id
    public int exchangePropNum; //物品数量
    public int propId; //所得 物品id
    public int propNum; //所得 物品数量
    public int limitType; 
    public int limitNum;
    public int exchangeNum; //已经兑换次数
    /// <summary>
    /// Only 1 makes isCanExchange true; GetAllOrderExchangeItems lists 1 before 0 and leaves out
    /// any other value.
    /// </summary>
    public int exchangeStatus;

    public int GetExchangeId()
    {
        return exchangeId;
    }

    public bool isCanExchange()
    {
        return exchangeStatus == 1;
    }

    public String getMessage()
    {
        return ("活动对换项" + exchangeId + " 道具id " + propId);
    }

}


public class AllActivityVarItem
{
    public int activityId;
    public int activityType;
    public int activityIsActive;
    public int score;
    public String startDate = string.Empty;
    public String endDate = string.Empty;

    public int exchangeIsActive;
    /// <summary>
    /// 活动兑换分限制
    /// </summary>
    public int scoreLimit = 0;
    //玩法类型
    public int activityGame = 0;
    /// <summary>
    /// 活动兑换开始时间
    /// </summary>
    public string exchangeStartDate = string.Empty;
    /// <summary>
    /// 活动兑换结束时间
    /// </summary>
    public string exchangeEndDate = string.Empty;

    /// <summary>
    /// GetAllExchangeItems hands out this same list, so changes a caller makes to it show up here.
    /// </summary>
    public List<AllActivityExchangeItem> allexchangeItems = new List<AllActivityExchangeItem>();

    public int GetActivityId()
    {
        return this.activityId;
    }

    /// <summary>
    /// 获得活动兑换列表
    /// </summary>
    public List<AllActivityExchangeItem> GetAllExchangeItems()
    {
        return allexchangeItems;
    }

    /// <summary>
    /// No duplicate check: a second item with the same exchangeId is kept, but GetExchangeItemOfKey
    /// always finds the earlier one.
    /// </summary>
    public void PutExchangeData(AllActivityExchangeItem item)
    {
        this.allexchangeItems.Add(item);
    }

    /// <summary>
    /// 按id获得活动兑换项
    /// </summary>
    public AllActivityExchangeItem GetExchangeItemOfKey(int exchangeId)
    {
        // Linear search in insertion order; returns null when no item matches, so callers must
        // check.
        for (int i = 0; i < GetAllExchangeItems().Count; i++)
        {
            if (GetAllExchangeItems()[i].exchangeId == exchangeId)
                return GetAllExchangeItems()[i];
        }

        return null;
    }

    public List<AllActivityExchangeItem> GetAllOrderExchangeItems()
    {
        // Builds a new list with status 1 items first and status 0 items after, each group in
        // stored order; other statuses are dropped. Example: statuses [0, 1, 2, 1] give [second,
        // fourth, first].
        List<AllActivityExchangeItem> tempList = new List<AllActivityExchangeItem>();
        for (int i = 0; i < GetAllExchangeItems().Count; i++)
        {
            AllActivityExchangeItem item = GetAllExchangeItems()[i];
            if (item.exchangeStatus == 1)
                tempList.Add(item);
        }

        for (int i = 0; i < GetAllExchangeItems().Count; i++)
        {
            AllActivityExchangeItem item = GetAllExchangeItems()[i];
            if (item.exchangeStatus == 0)
                tempList.Add(item);
        }

        return tempList;
    }


    public bool IsExchangeIsOpen()
    {
        if (exchangeIsActive == 1)//活动兑换是否启用  1开启 0关闭
            return true;
        return false;
    }

    public bool IsActivityOpen()
    {
        if (activityIsActive == 1)//活动是否启用  1开启 0关闭
            return true;
        return false;
    }

}
public class AllActivityVarSystem : Singleton<AllActivityVarSystem>
{
    public List<AllActivityVarItem> allActivityItems = new List<AllActivityVarItem>();

    public List<AllActivityVarItem> GetAllActivityVarItem()
    {
        return allActivityItems;
    }

    public void PutAllActivityData(AllActivityVarItem item)
    {
        this.allActivityItems.Add(item);
    }

    public AllActivityVarItem GetAllActivityVarItemOfKey(int activityId)
    {
        // Returns a new empty item instead of null when the id is missing; its flags are 0, so
        // IsActivityOpen and IsExchangeIsOpen report closed.
        for (int i = 0; i < GetAllActivityVarItem().Count; i++)
        {
            if (GetAllActivityVarItem()[i].activityId == activityId)
                return GetAllActivityVarItem()[i];
        }

        return new AllActivityVarItem();
    }


    public AllActivityVarItem GetAllActivityVarItemOfActivityGameType(int activityGame)
    {
        // Same fallback as the id lookup. Because activityGame defaults to 0, asking for 0 also
        // matches the first item whose game type was never set.
        for (int i = 0; i < GetAllActivityVarItem().Count; i++)
        {
            if (GetAllActivityVarItem()[i].activityGame == activityGame)
                return GetAllActivityVarItem()[i];
        }

        return new AllActivityVarItem();
    }


}
