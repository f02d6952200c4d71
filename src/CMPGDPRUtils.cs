using System;
using UnityEngine;

/// <summary>
/// GDPR 同意管理 (CMP): 初始化原生 CMP, 查询是否处于强制 GDPR 的国家, 记录玩家的同意状态。
/// 原生 CMP 的同意弹窗把玩家的选择用 UnitySendMessage 发回 "CMPGDPRUtils" 物体的 onGDPRAgree。
/// </summary>
public class CMPGDPRUtils : MonoBehaviour
{
    public static CMPGDPRUtils Instance { get; private set; }

    //玩家同意后回调 (true 同意)
    public Action<bool> onAgreeCallBack;

    private AndroidJavaClass m_cmp;

    public static void Initialize()
    {
        if (Instance == null)
        {
            GameObject go = new GameObject("CMPGDPRUtils");
            DontDestroyOnLoad(go);
            Instance = go.AddComponent<CMPGDPRUtils>();
            Instance.m_cmp = new AndroidJavaClass("com.cmcm.cmp.CMPGDPRUtils");
        }
        Instance.m_cmp.CallStatic("initialize");
    }

    public bool checkIsGDPREnforcedCountry()
    {
        return m_cmp.CallStatic<bool>("checkIsGDPREnforcedCountry");
    }

    public void setGDPRAgreedAdStayInformed(bool agreed)
    {
        m_cmp.CallStatic("setGDPRAgreedAdStayInformed", agreed);
    }

    //同意弹窗的结果 ("true" 同意): 记下已同意与是否允许收集数据, 再通知游戏
    public void onGDPRAgree(string agreed)
    {
        bool agree = bool.Parse(agreed);
        if (agree)
            PlayerPrefs.SetInt("GDPR_HAD_AGREED", 1);
        PlayerPrefs.SetInt("GDPR_AGREED_COLLECT_DATA", agree ? 1 : 0);
        if (onAgreeCallBack != null)
            onAgreeCallBack(agree);
    }
}
