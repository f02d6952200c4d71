using UnityEngine;

/// <summary>
/// 战斗UI根节点: shows the connection quality (good / bad / off) while an online battle runs.
/// </summary>
public class UIRootController : MonoBehaviour
{
    public const long DELAY_GOOD = 350;     //延迟不超过它为网络好 (ms)

    [Header("网络好")]
    public UISprite wifiGood;
    [Header("网络差")]
    public UISprite wifibed;
    [Header("断网")]
    public UISprite wifioff;

    void Awake()
    {
        GameLogic.SetUIRootController(this);
    }

    /// <summary>
    /// 联网战斗开始: shows the current quality; NetManager's 3 s check keeps it up to date.
    /// </summary>
    public void startCommonBattleOnline()
    {
        updateWifiNetState(Singleton<NetManager>.Instance.getDelay());
    }

    /// <summary>
    /// 联网战斗结束: closes the battle socket (the next match connects anew) and hides the icons.
    /// </summary>
    public void endCommonBattleOnline()
    {
        Singleton<NetManager>.Instance.cancelCheckNetState();
        if (Singleton<GameValues>.Instance.OnNet)
        {
            Singleton<NetManager>.Instance.quitTaskLoop(NetConfig.SocketName);
        }
        showWifi(null);
    }

    /// <summary>
    /// A negative delay means no answer (off), up to DELAY_GOOD is good, more is bad.
    /// </summary>
    public void updateWifiNetState(long delay)
    {
        if (delay < 0)
        {
            showWifi(wifioff);
        }
        else if (delay <= DELAY_GOOD)
        {
            showWifi(wifiGood);
        }
        else
        {
            showWifi(wifibed);
        }
    }

    /// <summary>
    /// 网络图标放在屏幕右上角
    /// </summary>
    public void checkWifiNodePos()
    {
        float scale = Mathf.Min(GameConfigs.width / 1280f, GameConfigs.height / 720f);
        Vector3 pos = new Vector3(GameConfigs.width / 2 - 40 * scale, GameConfigs.height / 2 - 30 * scale, 0);
        foreach (UISprite wifi in new UISprite[] { wifiGood, wifibed, wifioff })
        {
            if (wifi != null)
            {
                wifi.transform.localPosition = pos;
            }
        }
    }

    private void showWifi(UISprite shown)
    {
        foreach (UISprite wifi in new UISprite[] { wifiGood, wifibed, wifioff })
        {
            if (wifi != null)
            {
                wifi.gameObject.SetActive(wifi == shown);
            }
        }
    }
}
