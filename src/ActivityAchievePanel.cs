using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// The event shop's achievement list (its AllGo/achieveButton): the achievements' progress from the server (the
/// activity data request), kept in DoubleEggActivityVarDataManger, and one AchieveItem row a row of
/// AchievementDicDataManger, in ActivityShopPanel.allAItems.
/// </summary>
public class ActivityAchievePanel : MonoBehaviour
{
    public GameObject shopPanel;
    //成就行的父节点
    public GameObject grid;

    public void Open()
    {
        Singleton<AudioManager>.Instance.playButton();
        shopPanel.SetActive(false);
        gameObject.SetActive(true);
        UIManager.showLoading(true, true);
        JsonObject json = new JsonObject();
        json.encode("user", Singleton<UserDataManager>.Instance.UserId);
        Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Activity_data, json, string.Empty, OnAchievementData);
    }

    private void OnAchievementData(NetData netData)
    {
        UIManager.showLoading(false, true);
        if (!netData._isSuccess)
        {
            return;
        }
        NewSyncActivityDataBase syncData = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
        DoubleEggActivityVarDataManger manager = Singleton<DoubleEggActivityVarDataManger>.Instance;
        foreach (DoubleEggAchievementVarDataItem item in syncData.data.doubleAchievementInfo.doubleEggAchievement)
        {
            // The first stored item of an id stays; the server's progress and status are copied onto it.
            DoubleEggAchievementVarDataItem kept = manager.GetEggAchievementVarDataItem(item.achievementId);
            if (kept == null)
            {
                manager.PutAchievementItemData(item);
            }
            else
            {
                kept.achievementProgress = item.achievementProgress;
                kept.achievementStatus = item.achievementStatus;
            }
        }
        ActivityShopPanel shop = GetComponentInParent<ActivityShopPanel>();
        foreach (AchieveItem old in shop.allAItems)
        {
            Destroy(old.gameObject);
        }
        shop.allAItems.Clear();
        GameObject rowPref = Resources.Load("UIPanels/AchieveItem") as GameObject;
        // Reached ones first, then those under way, then those taken.
        List<DoubleEggAchievementVarDataItem> items = manager.GetAchievementItemsOfDoubleEgg();
        for (int i = 0; i < items.Count; i++)
        {
            GameObject row = NGUITools.AddChild(grid, rowPref);
            row.name = "AchieveItem" + i;
            row.transform.localPosition = new Vector3(0f, -130f * i, 0f);
            AchieveItem achieveItem = row.GetComponent<AchieveItem>();
            achieveItem.RefreshItem(items[i]);
            shop.allAItems.Add(achieveItem);
        }
    }

    public void Close()
    {
        Singleton<AudioManager>.Instance.playButton();
        gameObject.SetActive(false);
        shopPanel.SetActive(true);
        // A claimed reward changed the coins and diamonds the shop shows.
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventActivityPanelDiamondAndGoldRefresh, null);
    }
}
