using System;
using System.Collections.Generic;
using System.Linq;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// Ads, analytics, notifications and the platform's callbacks from the start. The SDK stand-ins log what
/// the game hands them ("[AndroidJava] ...", "[TalkingData] ..."); the tests read those lines and the server stand-in.
/// </summary>
public class AdsPlatformTests : IDisposable
{
    readonly List<string> sent = new List<string>();

    void Collect(string condition, string stackTrace, LogType type) { sent.Add(condition); }

    public AdsPlatformTests() { Application.logMessageReceived += Collect; }

    public void Dispose()
    {
        Application.logMessageReceived -= Collect;
        AndroidJavaObject.Answers.Remove("getCloudData(2, section_ad)");
        AndroidJavaObject.Answers.Remove("getCloudData(2, section_newOneUnlimitedPushSwitch)");
        AndroidJavaObject.Answers.Remove("adCanShow(2001, 1)");
        PushManager.Instance.OnDestroy();   // EngineLoop.Reset leaves these singletons pointing at the old scene
        AdsManager.Instance.OnDestroy();
        NetManager.Instance.Unload();
        UIManager.m_stack.Clear();
        if (LuaManager.instance != null) LuaManager.instance.Close();
    }

    static void Start()
    {
        string dir = TestEnv.Fresh();
        NativeDataManager.Instance.saveNewUser(true);
        GameHost.Start(dir);
        TestEnv.Frames(30);
    }

    bool Sent(string line) { return sent.Any(s => s.Contains(line)); }

    static bool Tip(string text) { return GameObject.Find("UI Root/TipsPanel").GetComponentsInChildren<UILabel>().Any(l => l.text == text); }

    [Fact]
    public void RewardedVideo_StartsInCloudOrder_ItsRewardReachesTheStoreOnTop()
    {
        AndroidJavaObject.Answers["getCloudData(2, section_ad)"] = "{\"ad_platform\":[{\"id\":\"1010\"},{\"id\":\"1005\"}]}";
        Start();
        AdsManager ads = AdsManager.Instance;
        Assert.Equal(new[] { AdsManager.ADChannel.ID_JINSHAN_VEDIO, AdsManager.ADChannel.ID_Supersonic }, ads.curVideoChannelList);

        // once the account is synced (its reply opens the lobby's pop-ups), the lobby's diamond button opens the store
        Assert.True(TestEnv.Until(() => Sent("TK_TIME_CONSUME_PROTOCOL40")));
        TestEnv.Frames(5);
        UIManager.CreateUI(UIType.UI_DiamondStore);
        TestEnv.Frames(5);
        Assert.Equal(UIType.UI_DiamondStore, UIManager.GetStackTopUIType());
        Assert.True(ads.loginVideoIsCanShow());
        Assert.True(ads.showLoginVideo(true));       // the store's free-diamond button
        TestEnv.Frames(2);                            // IronSource rewards on the next frame, through DeviceListener

        Assert.True(Sent("[IronSource] showRewardedVideo 11"));
        Assert.True(ads.HavePlayVedio);
        Assert.True(Sent("[AndroidJava] Call com.unity3d.player.UnityPlayer.currentActivity.reportData(arrow_ads, scene=11&action=3)"));
        Assert.True(Sent("[TalkingData] event TKE_VEDIO_ADVERTISE_TODAY_EVERY_TIMES {TKE_VEDIO_ADVERTISE_TODAY_EVERY_TIMES=1}"));
    }

    [Fact]
    public void Interstitial_AtMatchEnd_IsSkippedWithTheNoAdsPrivilege()
    {
        AndroidJavaObject.Answers["adCanShow(2001, 1)"] = true;
        Start();
        AdsManager ads = AdsManager.Instance;
        int left = ads.curInsertNum;

        // a week card bought during the no-ads activity (the test's own purchase)
        NativeDataManager.Instance.setWeekCardCommonRemain(3);
        PlayerPrefs.SetInt(AvoidAdActivity.LOCAL_IS_ACTIVITY_OPEN_BUY, 1);
        ads.endGameAndCheckInsert(true);
        Assert.False(Sent("showAd(2001, 1)"));

        NativeDataManager.Instance.setWeekCardCommonRemain(-1);
        ads.endGameAndCheckInsert(true);
        Assert.True(Sent("showAd(2001, 1)"));
        Assert.Equal(left - 1, ads.curInsertNum);
        Assert.True(Sent("[TalkingData] event TKE_INSERT_ADVERTISE_START {TKE_INSERT_ADVERTISE_START=OldInsert}"));
    }

    [Fact]
    public void AdCounts_ResetOnTheDaysFirstStart_KeptOnItsLaterStarts()
    {
        TestEnv.Fresh();
        PlayerPrefs.SetInt("FistActivateDate", int.Parse(DateTime.Now.AddDays(-1).ToString("yyyyMMdd")));   // last reset yesterday
        AdsManager ads = AdsManager.Instance;
        ads.curInsertNum = 3;
        ads.initData();                                   // today's first start: a new day's counts
        Assert.Equal(AdsManager.insertScreenMax, ads.curInsertNum);
        ads.curInsertNum = 3;                             // interstitials shown since
        ads.initData();                                   // a later start the same day
        Assert.Equal(3, ads.curInsertNum);
    }

    [Fact]
    public void Start_SchedulesTheCloudPush_ReportsTimings_PlatformCallbacksReachTheGame()
    {
        long at = DateTimeOffset.Now.ToUnixTimeSeconds() + 3600;
        AndroidJavaObject.Answers["getCloudData(2, section_newOneUnlimitedPushSwitch)"] =
            "{\"new_one_unlimited_push_open\":1,\"new_one_unlimited_push_starttime\":" + at + "}";
        Start();
        TestEnv.Frames(200);   // PushManager reads the cloud config 5 s after the lobby opens
        // the notice under its fixed id, due in the hour left (ms), with the texts of the player's language
        Assert.Contains(sent, s => System.Text.RegularExpressions.Regex.IsMatch(s,
            @"^\[AndroidJava\] Call .*\.setNotify\(1493886789, [^,]+, [^,]+, (3600000|359\d{4})\)$"));
        Assert.Contains("report 10", GameHost.Server.Log);   // the register request's timing (ReportServer)

        // the CMP consent dialog's answer comes back to the lobby, which passes the consent on to the ad SDKs
        GameObject.Find("CMPGDPRUtils").GetComponent<CMPGDPRUtils>().onGDPRAgree("true");
        Assert.True(IronSource.Agent.Consent);
        Assert.True(Sent("InsertScreenAdShowInformed(True)"));
        Assert.Equal(1, PlayerPrefs.GetInt("GDPR_HAD_AGREED", 0));

        DeviceListener listener = GameObject.Find("DeviceListener").GetComponent<DeviceListener>();
        listener.openInvite(string.Empty);            // an invite link without its team: refused and reported
        Assert.True(Sent("MobclickAgent.onEvent(INVITE_5V5_OUTSIDE_AGGREE, fail: invite msg is null)"));
        int before = GameHost.Server.Feedbacks.Count;
        listener.SendFeedbackMessage(string.Empty);   // nothing to send
        listener.SendFeedbackMessage("{\"feedback_msg\":\"stuck\",\"contact\":\"a@b.c\"}");
        TestEnv.Until(() => Tip("Feedback sent, thank you!"));
        Assert.True(Tip("Feedback sent, thank you!"));
        Assert.Equal(before + 1, GameHost.Server.Feedbacks.Count);
        Assert.Equal("a@b.c", GameHost.Server.Feedbacks[before]["contact"]);
        Assert.Contains("UserID: " + UserDataManager.Instance.UserId, GameHost.Server.Feedbacks[before]["content"]);

        Debug.LogException(new InvalidOperationException("boom"));
        Assert.Contains(sent, s => s.Contains("MobclickAgent.onEvent(ERRORCLIENT, Error : InvalidOperationException: boom"));
    }
}
