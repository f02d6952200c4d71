/*
 * Room result screen. switchType chooses between the normal return/again buttons and the single
 * join-team button used when an invitation ended the match. Each button resets reward state before
 * leaving. Return and match rebuild the start screen, while again re-registers under the current
 * nickname. getCanGetScore computes the activity score from the cached rank list and this player's
 * entity id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 房间结算界面（UIPanels/RoomOverPanel，秒杀单挑结算也用它）：按结束类型显示按钮：回到首页、再来一局，或加入邀请的5v5队伍。
/// </summary>
public class UIRoomOverController : MonoBehaviour
{
    public UIButton button_return;
    public UIButton button_again;
    public UIButton button_match;

    private GameConfigs.GameOverType m_type = GameConfigs.GameOverType.GameOver;

    public void switchType(GameConfigs.GameOverType type)
    {
        m_type = type;
        // Every type except GameOver_5v5Match counts as normal.
        bool normal = type != GameConfigs.GameOverType.GameOver_5v5Match;
        if (button_return != null)
            button_return.gameObject.SetActive(normal);
        if (button_again != null)
            button_again.gameObject.SetActive(normal);
        if (button_match != null)
            button_match.gameObject.SetActive(!normal);
    }

    /// <summary>
    /// 回到首页
    /// </summary>
    public void OnButtonReturn()
    {
        Singleton<AudioManager>.Instance.playButton();
        // Only the per-round revive count is reset here; OnButtonAgain also zeroes ReliveTimes.
        Singleton<TempNetData>.Instance.ReviveTimesInARound = 0;
        Singleton<BattleOverData>.Instance.ClearReliveNum();
        Singleton<BattleManager>.Instance.resetReward();
        UIManager.PopAll();
        UIManager.CreateUI(UIType.UI_Start);
    }

    /// <summary>
    /// 再来一局: registers for a match of the same mode again.
    /// </summary>
    public void OnButtonAgain()
    {
        Singleton<AudioManager>.Instance.playButton();
        Singleton<BattleManager>.Instance.resetReward();
        Singleton<TempNetData>.Instance.ReliveTimes = 0;
        Singleton<TempNetData>.Instance.ReviveTimesInARound = 0;
        Singleton<BattleOverData>.Instance.ClearReliveNum();
        Singleton<BattleStartNet>.Instance.requestRegister(Singleton<TempNetData>.Instance.nickName);
        Singleton<TempNetData>.Instance.clearFightNumLogic();
    }

    /// <summary>
    /// 加入邀请的5v5队伍 (an invitation ended the match: GameOver_5v5Match)
    /// </summary>
    public void OnButtonMatch()
    {
        Singleton<BattleManager>.Instance.resetReward();
        UIManager.PopAll();
        UIManager.CreateUI(UIType.UI_Start);
        // Joins using the team and user ids stored with the invitation; a failure is only logged,
        // and the start screen is already open.
        Singleton<Team5v5Manager>.Instance.joinTeam(Singleton<Team5v5Manager>.Instance.m_strFromTeamId, Singleton<Team5v5Manager>.Instance.m_strFromUserId, (bSuccess, code) =>
        {
            if (!bSuccess)
            {
                Debugger.Log("jointeam fail, code is " + code);
            }
        });
    }

    /// <summary>
    /// 本局可得的活动积分：名次按击杀数排（击杀比自己多的人数 + 1），
    /// 11 减名次（不小于 0）再加击杀数，同大逃杀结算。
    /// </summary>
    public static int getCanGetScore()
    {
        List<ScoreData> list = Singleton<NetDataCache>.Instance.getRankList();
        ScoreData data = null;
        // If the entity id appears more than once, the last match wins; if it is absent, the score
        // is 0.
        for (int i = 0; i < list.Count; i++)
        {
            if (Singleton<TempNetData>.Instance.entityId == list[i].eid)
            {
                data = list[i];
            }
        }
        if (data == null)
        {
            return 0;
        }
        // Ties share a rank. With kills [5,3,3,1] and own 3, rank = 2, value = 10-2+1 = 9, and the
        // result is 9+3 = 12. From rank 12 onward the base is clamped to 0, so only kills count.
        int rank = 1;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].killed > data.killed)
            {
                rank++;
            }
        }
        int value = 10 - rank + 1;
        if (value < 0)
        {
            value = 0;
        }
        return value + data.killed;
    }
}
