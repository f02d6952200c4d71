/*
 * Decides whether the festival gift panel pops up on its own. It scans the stored activity reply
 * for any daily or cumulative login entry whose receive flag is 0, and opens the panel only if it
 * finds one.
 */
using UnityEngine;

/// <summary>
/// 节日之礼界面（UIPanels/ChristmasPanel）。
/// </summary>
public class ChristmasPanel : MonoBehaviour
{
    /// <summary>
    /// 自动弹出：只有还有未领取的每日登录或累积登录奖励时才打开界面。
    /// </summary>
    public static void CheckDataAndOpenUI()
    {
        ChristmasRecvContent recv = Singleton<UserDataManager>.Instance.ChristmasRecvData;
        if (recv == null || recv.data == null)
        {
            return;
        }
        bool hasReward = false;
        if (recv.data.everyDayLoginLog != null)
        {
            foreach (ChristmasActivityData.EveryDayLoginLog log in recv.data.everyDayLoginLog)
            {
                // Null entries are skipped, and the first unclaimed entry ends the scan.
                if (log != null && log.receive == 0)
                {
                    hasReward = true;
                    break;
                }
            }
        }
        // The cumulative list is scanned only when the daily list found nothing; one unclaimed
        // entry in either list is enough.
        if (!hasReward && recv.data.totalLoginLog != null)
        {
            foreach (ChristmasActivityData.TotalLoginLog log in recv.data.totalLoginLog)
            {
                if (log != null && log.receive == 0)
                {
                    hasReward = true;
                    break;
                }
            }
        }
        if (hasReward)
        {
            UIManager.CreateUI(UIType.UI_ChristmasPanel);
        }
    }
}
