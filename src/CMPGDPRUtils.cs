using System;
using UnityEngine;

/// <summary>
/// GDPR 同意管理 (CMP): 初始化原生 CMP, 查询是否处于强制 GDPR 的国家, 记录玩家的同意状态。
/// </summary>
public class CMPGDPRUtils
{
    public static CMPGDPRUtils Instance { get; private set; }

    //玩家同意后回调 (true 同意)
    public Action<bool> onAgreeCallBack;

    private AndroidJavaClass m_cmp;

    private CMPGDPRUtils()
    {
        m_cmp = new AndroidJavaClass("com.cmcm.cmp.CMPGDPRUtils");
    }

    public static void Initialize()
    {
        if (Instance == null)
            Instance = new CMPGDPRUtils();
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
}
