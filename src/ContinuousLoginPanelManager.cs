/*
 * Builds one row per award in the synced seven-day list and claims today's award through the
 * coin-change request. A row's taken mark comes from the record string, whose character at day - 1
 * is '1' once that day is taken. RefreshDays sets claimDay, and OnGetReward later reads it, so
 * Start has to run before a claim. A successful reply sets coins, diamonds and the login count,
 * marks the day in the record, and refreshes the lobby before rebuilding the rows.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// The seven-day login pop-up: the seven days' awards from the sync (TempNetData.sevenloginAwardConfig), the days
/// taken (userSevenDrawRecord), and the claim of today's award through the coin-change request (type 55 coins, 56
/// diamonds, the day in business).
/// </summary>
public class ContinuousLoginPanelManager : MonoBehaviour
{
    //55---七日登陆领奖 获得金币  56---七日登陆领奖 获得钻石
    private const int SEVEN_LOGIN_COIN = 55;
    private const int SEVEN_LOGIN_DIAMOND = 56;
    //1---加钻石 3---加金币
    private const int ADD_DIAMOND = 1;
    private const int ADD_COIN = 3;

    //一天的模板 (不显示): day, num, got (已领取), today (今天可领)
    public GameObject dayTemplate;
    public GameObject getBtn;

    private List<GameObject> dayItems = new List<GameObject>();
    /// <summary>
    /// 1-based day that can be claimed now, or 0 when nothing can be claimed.
    /// </summary>
    private int claimDay;

    void Start()
    {
        RefreshDays();
    }

    /// <summary>
    /// Today's day is the first one not taken, while UserDataManager.CanAcceptGift allows a claim; 0 otherwise.
    /// </summary>
    private int GetClaimDay()
    {
        if (!Singleton<UserDataManager>.Instance.CanAcceptGift())
        {
            return 0;
        }
        string record = Singleton<TempNetData>.Instance.userSevenDrawRecord;
        // IndexOf gives -1 when no '0' is left, so a fully taken record yields 0. For example,
        // "1100000" gives index 2, which is day 3.
        return record.IndexOf('0') + 1;
    }

    private void RefreshDays()
    {
        // The old rows are destroyed first so that a refresh after a claim does not add a second
        // set.
        foreach (GameObject item in dayItems)
        {
            Destroy(item);
        }
        dayItems.Clear();
        claimDay = GetClaimDay();
        string record = Singleton<TempNetData>.Instance.userSevenDrawRecord;
        List<GetSevenActivityRewardReturn> awards = Singleton<TempNetData>.Instance.sevenloginAwardConfig;
        for (int i = 0; i < awards.Count; i++)
        {
            int day = int.Parse(awards[i].day);
            GameObject item = NGUITools.AddChild(dayTemplate.transform.parent.gameObject, dayTemplate);
            item.name = "day" + day;
            item.SetActive(true);
            item.transform.Find("day").GetComponent<UILabel>().text = awards[i].day;
            item.transform.Find("num").GetComponent<UILabel>().text = awards[i].getCount();
            // This assumes the record holds at least as many characters as the largest award day.
            item.transform.Find("got").gameObject.SetActive(record[day - 1] == '1');
            item.transform.Find("today").gameObject.SetActive(day == claimDay);
            dayItems.Add(item);
        }
        // The button shows only when GetClaimDay found a day.
        getBtn.SetActive(claimDay > 0);
    }

    public void OnGetReward()
    {
        Singleton<AudioManager>.Instance.playButton();
        // The award is matched by comparing its day text with claimDay written in decimal.
        GetSevenActivityRewardReturn award = Singleton<TempNetData>.Instance.sevenloginAwardConfig.Find(delegate (GetSevenActivityRewardReturn a)
        {
            return a.day == claimDay.ToString();
        });
        // A type of "3" sends a diamond claim (56, add-diamond). Every other type is sent as coins
        // (55, add-coin).
        bool isDiamond = award.type == "3";
        CoinChangeData data = new CoinChangeData();
        data.userId = Singleton<UserDataManager>.Instance.UserId;
        data.deviceId = DeviceHelper.getDeviceId();
        data.oldHardid = SystemInfo.deviceUniqueIdentifier;
        data.type = isDiamond ? SEVEN_LOGIN_DIAMOND : SEVEN_LOGIN_COIN;
        data.operateType = isDiamond ? ADD_DIAMOND : ADD_COIN;
        // int.Parse throws if getCount returns non-numeric text.
        data.num = int.Parse(award.getCount());
        JsonObject business = new JsonObject();
        business.encode("day", claimDay);
        data.business = business.getJsonString();
        // The loading screen stays up until OnGetRewardBack hides it.
        UIManager.showLoading(true, true);
        Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_CoinChange, data, OnGetRewardBack);
    }

    /// <summary>
    /// data: {coin, diamond, op_code (0 taken, otherwise refused), day, userSevenDrawLoginCount}.
    /// </summary>
    private void OnGetRewardBack(NetData netData)
    {
        // The loading screen is hidden before any check, so it also goes away on a failed reply.
        UIManager.showLoading(false, true);
        if (!netData._isSuccess)
        {
            return;
        }
        JsonData jsonData = JsonMapper.ToObject(netData._data);
        // Nothing local changes unless both the reply code and op_code are 0.
        if ((int)jsonData["code"] != 0 || (int)jsonData["data"]["op_code"] != 0)
        {
            return;
        }
        JsonData data = jsonData["data"];
        int day = (int)data["day"];
        Singleton<UserDataManager>.Instance.CoinNum = (int)data["coin"];
        Singleton<UserDataManager>.Instance.DiamondNum = (int)data["diamond"];
        Singleton<TempNetData>.Instance.userSevenDrawLoginCount = (int)data["userSevenDrawLoginCount"];
        string record = Singleton<TempNetData>.Instance.userSevenDrawRecord;
        // The character at day - 1 is set to '1'. For example, record "1100000" with day 3 becomes
        // "11" + "1" + "0000" = "1110000".
        Singleton<TempNetData>.Instance.userSevenDrawRecord = record.Substring(0, day - 1) + "1" + record.Substring(day);
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond, null);
        GameObject startUIObj = UIManager.GetUI(UIType.UI_Start);
        if (startUIObj)
        {
            // The lobby's seven-day mark is refreshed only when the lobby UI exists.
            startUIObj.GetComponent<LoginPanelManager>().RefreshSevenDayRecord();
        }
        // Rebuilding recomputes claimDay, which moves to the next '0' or becomes 0 if
        // CanAcceptGift now refuses.
        RefreshDays();
    }

    public void OnClose()
    {
        Singleton<AudioManager>.Instance.playButton();
        UIManager.PopUI();
    }
}
