/*
 * Decides after a match whether to offer the end-of-game gift box, asks the server whether the
 * player has reached the daily coin reward limit, requests the gift box contents and opens the
 * gift box UI. ifShowGiftBox is a local gate built on the daily gift count, network state, player
 * level and a per-day best score kept in NativeDataManager. requestIfOverLimit and loadGiftBox
 * each store a callback in a field and send an HTTP call. Their response handlers report request
 * timing, parse the JSON reply and invoke the stored callback. Because each request overwrites its
 * field, a second request sent before the first reply arrives replaces the earlier callback.
 */
using UnityEngine;
using LitJson;
using System;
using System.Collections.Generic;

public class GameOverGiftManager : Singleton<GameOverGiftManager>
{

    /// <summary>
    /// Callback for loadGiftBox; responseGiftBox invokes it at most once per reply and then sets it
    /// to null.
    /// </summary>
    private EventHandler mHandler;
    /// <summary>
    /// Callback for requestIfOverLimit; responseOverLimit clears it only when the HTTP request
    /// itself fails.
    /// </summary>
    private OverLimitCallBack mCallBack;
    /// <summary>
    /// Payload of the last successful gift box reply, stored by responseGiftBox when the server
    /// code is 0.
    /// </summary>
    public GiftBoxData mGiftBoxData;
    /// <summary>
    /// Set to true by ifShowGiftBox when the box is allowed only by the random chance and not by a
    /// new best score; this class never sets it back to false.
    /// </summary>
    public bool isRandomProbability = false;

    /// <summary>
    /// Returns false when no gift box uses remain today or there is no network. Online modes
    /// outside the listed set then return true with no further checks. The listed modes and offline
    /// play must also pass a level threshold and a daily score test.
    /// </summary>
    public bool ifShowGiftBox()
    {
        Debugger.Log("dana day counts: " + Singleton<NativeDataManager>.Instance.GetGiftBoxCountsDay());
        if (Singleton<NativeDataManager>.Instance.GetGiftBoxCountsDay() <= 0 || !DeviceHelper.isNetworkReady())
        {
            return false;
        }
        if (GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimited || GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew
            || GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedNew || GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale || !Singleton<GameValues>.Instance.OnNet)
        {
            if (!Singleton<GameValues>.Instance.OnNet)
            {
                Debugger.Log("ifShowGiftBox playerLevel: " + Singleton<LevelManager>.Instance.getLevel() + " net level: " + Singleton<NativeDataManager>.Instance.GetGiftBoxLevel());
                if (Singleton<LevelManager>.Instance.getLevel() <= Singleton<NativeDataManager>.Instance.GetGiftBoxLevel())
                {
                    return false;
                }
            }
            else
            {
                Debugger.Log("ifShowGiftBox playerLevel: " + Singleton<TempNetData>.Instance.playerLevel + " net level: " + Singleton<NativeDataManager>.Instance.GetGiftBoxLevel());
                if (Singleton<TempNetData>.Instance.playerLevel <= Singleton<NativeDataManager>.Instance.GetGiftBoxLevel())
                {
                    return false;
                }
            }

            // Dates are compared as yyyyMMdd integers, so any positive difference means the stored
            // date is before today. The first game of a new day records its score as the day's
            // best and shows the box with no random roll.
            if (int.Parse(DateTime.Now.ToString("yyyyMMdd")) - Singleton<NativeDataManager>.Instance.gettMaxScoreDate() >= 1)
            {
                Debugger.Log("ifShowGiftBox  " + DateTime.Now.ToString("yyyyMMdd"));
                int step = 0;
                if (!Singleton<GameValues>.Instance.OnNet)
                {
                    // Offline score is the level manager's totalCount times the arena multiplier;
                    // for example, 12 × 3 gives 36.
                    step = Singleton<LevelManager>.Instance.totalCount * Singleton<AgeManager>.Instance.getArenaTimes();
                    Singleton<NativeDataManager>.Instance.SetOffLineMaxScoreDay(step);
                }
                else
                {
                    // Online score is also scaled by onNetTimes; for example, 50 × 2 × 3 gives
                    // 300.
                    step = Singleton<TempNetData>.Instance.score * Singleton<AgeManager>.Instance.getArenaTimes() * Singleton<AgeManager>.Instance.onNetTimes;
                    Singleton<NativeDataManager>.Instance.SetOnLineMaxScoreDay(step);
                }

                // Storing today's date sends every later game on the same day into the score
                // comparison branch below.
                Singleton<NativeDataManager>.Instance.setMaxScoreDate(int.Parse(DateTime.Now.ToString("yyyyMMdd")));
            }
            else
            {
                // p is in 0..99, so when the score does not beat the day's best, the values 0 to
                // 20 (21 of 100) still let the box show.
                int p = UnityEngine.Random.Range(0, 100);
                if (!Singleton<GameValues>.Instance.OnNet)
                {
                    int score = Singleton<LevelManager>.Instance.totalCount * Singleton<AgeManager>.Instance.getArenaTimes();
                    Debugger.Log("ifShowGiftBox111  sc:  " + score);
                    Debugger.Log("ifShowGiftBox   score" + score + "  lastOffLineScore: " + Singleton<NativeDataManager>.Instance.getOffLineMaxScoreDay());
                    // A score equal to the stored best counts as not beating it and falls to the
                    // random roll.
                    if (score <= Singleton<NativeDataManager>.Instance.getOffLineMaxScoreDay())
                    {
                        if (p > 20)
                        {
                            return false;
                        }
                        else
                        {
                            isRandomProbability = true;
                        }
                    }
                    else
                    {
                        // A higher score becomes the new daily best, and the box is shown without
                        // a roll.
                        Singleton<NativeDataManager>.Instance.SetOffLineMaxScoreDay(score);
                    }
                }
                else
                {
                    int score = Singleton<TempNetData>.Instance.score * Singleton<AgeManager>.Instance.getArenaTimes() * Singleton<AgeManager>.Instance.onNetTimes;
                    Debugger.Log("ifShowGiftBox   score" + score + "  lastOnLineScore: " + Singleton<NativeDataManager>.Instance.getOnLineMaxScoreDay());
                    if (score <= Singleton<NativeDataManager>.Instance.getOnLineMaxScoreDay())
                    {
                        if (p > 20)
                        {
                            return false;
                        }
                        else
                        {
                            isRandomProbability = true;
                        }
                    }
                    else
                    {
                        // As in the offline branch, a new online best replaces the stored value
                        // and the box is shown.
                        Singleton<NativeDataManager>.Instance.SetOnLineMaxScoreDay(score);
                    }
                }
            }

        }
        return true;
    }
    /// <summary>
    /// Shows the loading UI and sends the user id; the answer reaches the callback through
    /// responseOverLimit, which also hides the loading UI.
    /// </summary>
    public void requestIfOverLimit(OverLimitCallBack callback)
    {
        UIManager.showLoading(true, true);
        mCallBack = callback;
        JsonObject jsonRequest = new JsonObject();
        jsonRequest.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        string url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Limit_OVER, jsonRequest, String.Empty, new NetManager.EventHandler(responseOverLimit));
        Debugger.Log("dana requestIfOverLimit: " + url + " userID: " + Singleton<UserDataManager>.Instance.UserId);
    }

    /// <summary>
    /// Reports timing and removes the request's registration before any parsing. The loading
    /// indicator is hidden even when no callback is stored.
    /// </summary>
    private void responseOverLimit(NetData netData)
    {

        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_Limit_OVER, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_Limit_OVER, netData._key);
        UIManager.showLoading(false, true);
        Debugger.Log("dana responseOverLimit : " + netData._data.ToString());
        if (mCallBack != null)
        {
            if (!netData._isSuccess)
            {
                // A failed request is reported to the caller as not over the limit, and the
                // callback is dropped.
                mCallBack(false);
                mCallBack = null;
                return;
            }
            GameOverLimitData info = JsonMapper.ToObject<GameOverLimitData>(netData._data);
            // On code 0 the server's limit values are copied into BattleManager before the
            // callback runs, so the callback can read RewardMax, TodayTotalReward and OverLimit.
            if (info.code == 0)
            {
                GameLimitData data = info.data;
                Singleton<BattleManager>.Instance.RewardMax = data.coinLimit;
                Singleton<BattleManager>.Instance.TodayTotalReward = data.coinDayNum;
                Singleton<BattleManager>.Instance.OverLimit = data.upperLimit;
                if (data.upperLimit)
                {
                    mCallBack(true);
                }
                else
                {
                    mCallBack(false);
                }

            }
            else
            {
                // A non-zero server code is reported as not over the limit, and no BattleManager
                // values are changed.
                mCallBack(false);
            }
        }
    }

    /// <summary>
    /// Builds the gift box request. Yes/no fields use 1 for yes and 2 for no. pairType is 1 for the
    /// unlimited modes, 5 for 5v5, 7 for battle royale and 6 offline. Other online modes send no
    /// pairType.
    /// </summary>
    public void loadGiftBox(bool isVideo, EventHandler handler)
    {
        mHandler = handler;

        JsonObject jsonRequest = new JsonObject();
        jsonRequest.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        jsonRequest.encode("video", isVideo ? 1 : 2);
        if (Singleton<GameValues>.Instance.OnNet)
        {
            jsonRequest.encode("level", Singleton<TempNetData>.Instance.playerLevel);
            if (GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimited || GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedNew ||
                GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew)
            {
                jsonRequest.encode("pairType", 1);
            }
            else if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
            {
                jsonRequest.encode("pairType", 5);
                // Only 5v5 sends MVP status, win and the player's kill rank, all computed from the
                // cached team score lists.
                jsonRequest.encode("mvp", is5V5Mvp() ? 1 : 2);
                jsonRequest.encode("win", isMyTeamWin() ? 1 : 2);
                jsonRequest.encode("kills", get5V5KilledRank());
            }
            else if (GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
            {
                jsonRequest.encode("pairType", 7);
            }

        }
        else
        {
            jsonRequest.encode("level", Singleton<LevelManager>.Instance.getLevel());
            jsonRequest.encode("pairType", 6);
        }

        // Only battle royale sends the server reward session; every other mode sends the string
        // "0".
        jsonRequest.encode("session", GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale ? Singleton<BattleManager>.Instance.ServerRewardSession : "0");
        jsonRequest.encode("deviceId", DeviceHelper.getDeviceId());

        //礼包不足
        if (Singleton<NativeDataManager>.Instance.GetPurchaseNotEnough())
        {
            jsonRequest.encode("enough", "2");
        }

        string url = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_OpenGiftBox, jsonRequest, String.Empty, new NetManager.EventHandler(responseGiftBox));
        Debugger.Log("dana loadGiftBox url : " + url);
    }


    /// <summary>
    /// Unlike responseOverLimit, this handler does not touch the loading UI and does not call
    /// ProtocolDataManage.
    /// </summary>
    private void responseGiftBox(NetData netData)
    {

        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_OpenGiftBox, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        Debugger.Log("dana responseGiftBox : " + netData._data.ToString());

        if (mHandler != null)
        {
            if (!netData._isSuccess)
            {
                Debugger.Log("dana responseGiftBox fail");
                mHandler(false, null);
                mHandler = null;
                return;
            }
            GameOverGiftBoxData info = JsonMapper.ToObject<GameOverGiftBoxData>(netData._data);
            if (info.code == 0)
            {
                // The payload is stored before the handler runs so code reached from the handler
                // can read mGiftBoxData.
                mGiftBoxData = info.data;
                mHandler(true, info);

            }
            else
            {
                mHandler(false, null);
            }
        }
        // Cleared after every reply, so a reply that arrives without a new loadGiftBox call
        // invokes nothing.
        mHandler = null;
    }

    /// <summary>
    /// Finds the highest kill count in the player's own team list. The strict less-than keeps the
    /// earliest entry among tied leaders, and an entry with zero kills never replaces the starting
    /// value.
    /// </summary>
    public bool is5V5Mvp()
    {
        if (GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
        {
            List<ScoreData> bestList;
            if (Utils.isBlue(Singleton<TempNetData>.Instance.entityId))
            {
                bestList = Singleton<NetDataCache>.Instance.getRank5V5BlueList();
            }
            else
            {
                bestList = Singleton<NetDataCache>.Instance.getRank5V5RedList();
            }

            ScoreData bestData = new ScoreData();
            bestData.killed = 0;
            for (int i = 0; i < bestList.Count; i++)
            {
                if (bestData.killed < bestList[i].killed)
                {
                    bestData = bestList[i];
                }
            }
            Debugger.Log("dana me eid: " + Singleton<TempNetData>.Instance.entityId + " best id: " + bestData.eid);
            if (Singleton<TempNetData>.Instance.entityId == bestData.eid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sorts the returned team list object in place by kills, highest first, and returns the
    /// player's 1-based position, or 0 if the player is not in it. For example, kills of 5, 8 and 3
    /// with the player at 5 sort to 8, 5, 3, which gives rank 2.
    /// </summary>
    private int get5V5KilledRank()
    {
        int killedRank = 0;
        List<ScoreData> bestList;
        if (Utils.isBlue(Singleton<TempNetData>.Instance.entityId))
        {
            bestList = Singleton<NetDataCache>.Instance.getRank5V5BlueList();
        }
        else
        {
            bestList = Singleton<NetDataCache>.Instance.getRank5V5RedList();
        }
        bestList.Sort((x, y) => y.killed.CompareTo(x.killed));
        for (int i = 0; i < bestList.Count; i++)
        {
            Debugger.Log("get5V5KilledRank -----------> i: " + i + " killed:  " + bestList[i].killed);
            if (Singleton<TempNetData>.Instance.entityId == bestList[i].eid)
            {
                killedRank = i + 1;
            }
        }
        return killedRank;
    }

    /// <summary>
    /// Compares team kill totals. Because both tests use &gt;=, a tie such as 10 to 10 counts as a
    /// win for a player on either team.
    /// </summary>
    private bool isMyTeamWin()
    {
        bool isMyTeamWin = false;
        if (Singleton<TempNetData>.Instance.redAllKills >= Singleton<TempNetData>.Instance.blueAllKills && Utils.isRed(Singleton<TempNetData>.Instance.entityId))
        {
            isMyTeamWin = true;
        }
        else if (Singleton<TempNetData>.Instance.blueAllKills >= Singleton<TempNetData>.Instance.redAllKills && Utils.isBlue(Singleton<TempNetData>.Instance.entityId))
        {
            isMyTeamWin = true;
        }

        return isMyTeamWin;
    }

    public void showGiftBox()
    {
        UIManager.CreateUI(UIType.UI_GIFT_BOX);
    }

    /// <summary>
    /// isSuccess is true only for a successful request with server code 0; giftBoxData is null in
    /// every other case.
    /// </summary>
    public delegate void EventHandler(bool isSuccess, GameOverGiftBoxData giftBoxData);
    public delegate void OverLimitCallBack(bool isOverLimit);
}
