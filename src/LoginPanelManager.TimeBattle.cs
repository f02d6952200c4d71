/*
 * Shows one of three battle royale buttons on the login panel, based on a cooldown that is stored
 * in TempNetData and shared with other code. checkTimeBattle starts a Unity invoke loop that runs
 * once a second while the cooldown is positive. Each tick lowers the shared value by one, stops at
 * zero and redraws the buttons. onUpdateBattleRoyaleUI chooses which button to show, and it starts
 * the loop itself if a cooldown arrives after the panel started.
 */
using System;
using UnityEngine;

/// <summary>
/// 首页大逃杀按钮：冷却时间内显示倒计时，账号同步中显示等待，否则显示开始按钮。
/// </summary>
public partial class LoginPanelManager
{
    bool m_bBattleRoyaleCDTicking;

    /// <summary>
    /// 大逃杀冷却还没结束时每秒倒数一次，到 0 时刷新按钮。
    /// </summary>
    void checkTimeBattle()
    {
        // Cancelling first makes a second call restart the loop rather than add a second repeating
        // invoke, which would count down twice per second.
        CancelInvoke("tickBattleRoyaleCD");
        m_bBattleRoyaleCDTicking = TempNetData.Instance.BattleRoyaleCDTime > 0;
        if (m_bBattleRoyaleCDTicking)
        {
            InvokeRepeating("tickBattleRoyaleCD", 1f, 1f);
        }
    }

    void tickBattleRoyaleCD()
    {
        TempNetData.Instance.BattleRoyaleCDTime--;
        if (TempNetData.Instance.BattleRoyaleCDTime <= 0)
        {
            // Clamping keeps the stored cooldown from staying negative.
            TempNetData.Instance.BattleRoyaleCDTime = 0;
            CancelInvoke("tickBattleRoyaleCD");
            m_bBattleRoyaleCDTicking = false;
        }
        onUpdateBattleRoyaleUI(null);
    }

    void onUpdateBattleRoyaleUI(object obj)
    {
        bool inCD = TempNetData.Instance.BattleRoyaleCDTime > 0;
        bool syncing = UserDataManager.Instance.getUserSynchroizedType() == UserSynchroizedType.SynchronizedIng;
        // 冷却时间来自配置(63)，可能在 Start 之后才到：此时开始倒数
        if (inCD && !m_bBattleRoyaleCDTicking)
        {
            checkTimeBattle();
        }

        if (m_btnBattleRoyaleStart != null)
        {
            m_btnBattleRoyaleStart.gameObject.SetActive(!inCD && !syncing);
        }
        if (m_btnBattleRoyaleWait != null)
        {
            m_btnBattleRoyaleWait.gameObject.SetActive(!inCD && syncing);
        }
        if (m_btnBattleRoyaleTime != null)
        {
            m_btnBattleRoyaleTime.gameObject.SetActive(inCD);
        }
        if (inCD && m_labelBattleRoyaleTimeBtnLabel != null)
        {
            TimeSpan diff = new TimeSpan(0, 0, (int)TempNetData.Instance.BattleRoyaleCDTime);
            // TotalHours is cast rather than using Hours, so cooldowns over a day keep counting up
            // in hours: 90061 seconds shows "25:01:01".
            m_labelBattleRoyaleTimeBtnLabel.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)diff.TotalHours, diff.Minutes, diff.Seconds);
        }
    }
}
