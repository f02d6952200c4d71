/*
 * Records ad-video statistics and sends them as GzTK events: a playback failure, a click on a
 * video, a finished video, and a check that the UI on top is the same before and after the ad.
 * setIsFail sets a shared fail flag and clearFail resets it. While the flag is set, further
 * failure reports are suppressed and clicks stop counting as valid. When the CDN flag
 * ad_check_logic is on, setShowADOfUI saves the top UI and the call stack at click time.
 * checkAdVideoComplete later compares against that snapshot and reports AD_ERROR.
 */
using UnityEngine;
using System;

/// <summary>
/// 广告统计类 广告播放 消息相关的统计内容
/// </summary>
public class GzAdEventSta
{
    /// <summary>
    /// 是否播放失败
    /// </summary>
    private bool _isFail = false;

    /// <summary>
    /// 展示广告时的窗口
    /// </summary>
    public UIClass adFrontUI = new UIClass();

    /// <summary>
    /// 播放广告时的调用堆栈
    /// </summary>
    public string adFrontStackTrace = string.Empty;

    /// <summary>
    /// 实例对象
    /// </summary>
    private static GzAdEventSta instance = null;

    /// <summary>
    /// 单例创建
    /// </summary>
    /// <returns></returns>
    public static GzAdEventSta Instance()
    {
        // Created on the first call; every caller then shares the one instance, so the fail flag,
        // the saved front UI and the stack trace are common to all of them.
        if (instance == null)
        {
            instance = new GzAdEventSta();
        }

        return instance;
    }

    /// <summary>
    /// 清理播放失败标识
    /// </summary>
    public void clearFail()
    {
        _isFail = false;
    }

    /// <summary>
    /// 设置播放失败
    /// </summary>
    /// <param name="uiName"></param>
    /// <returns></returns>
    public bool setIsFail(string uiName)
    {
        bool result = false;

        //防止两次播放
        if (_isFail)
        {
            // A repeat call before clearFail sends nothing and returns false, so true means this
            // call sent the failure events.
            return result;
        }

        //开始检查
        GzTK.TKEventOfValue(GzTK.TKE_PLAY_AD_VIDEO_FAIL, uiName);

        //检查最后播放时间
        GzTimeManage.Instance.setEndTime("VEDIO_SUCCESS_TIME_KEY");
        // The gap comes from the VEDIO_SUCCESS_TIME_KEY timer, whose end time is set just above,
        // and GzTimeManage turns it into a grade string.
        int diffSeconds = GzTimeManage.Instance.getDiffSeconds("VEDIO_SUCCESS_TIME_KEY");
        string strMessage = GzTimeManage.Instance.GetSecondsGrade(diffSeconds);
        // When AdsManager reports that no video has played yet, a note saying so is appended to
        // the grade text.
        if (!Singleton<AdsManager>.Instance.HavePlayVedio)
        {
            strMessage += " 还没成功过";
        }
        GzTK.TKEventOfValue("FILE_VEDIO_TIME_BETWEEN_LAST", strMessage);

        result = true;

        // The flag is set only after both events are sent. From here on setIsFail does nothing and
        // setClickAdVideo stops counting valid clicks until clearFail runs.
        _isFail = true;


        return result;
    }

    /// <summary>
    /// 检查这次失败没有
    /// </summary>
    /// <returns></returns>
    public bool isFail()
    {
        return _isFail;
    }

    /// <summary>
    /// 设置点击广告
    /// </summary>
    /// <returns></returns>
    public bool setClickAdVideo(string uiName)
    {
        bool result = false;
        // Every click is reported. The valid-click event and a true return happen only while no
        // failure is flagged.
        GzTK.TKEventOfValue(GzTK.TKE_CLICK_PLAY_AD_VIDEO, uiName);

        //检查是否有
        if (!isFail())
        {
            result = true;
            GzTK.TKEventOfValue(GzTK.TKE_VALID_CLICK_PLAY_AD_VIDEO, uiName);
        }

        //记录用户点击窗口
        if (Singleton<GzCdnManager>.Instance.getCdnData().ad_check_logic)
        {
            // Takes a snapshot of the top UI at click time for checkAdVideoComplete to compare
            // against, but only when the CDN flag ad_check_logic is on.
            setShowADOfUI();
        }

        return result;
    }

    /// <summary>
    /// 广告播放完成
    /// </summary>
    /// <param name="uiType"></param>
    public void SetAdVideoComplete(string uiType)
    {
        // A null type is reported as NONE.
        if (uiType == null)
            uiType = "NONE";
        GzTK.TKEventOfValue(GzTK.TKE_ADVERTISE_COMPLETE, uiType);
        // The second event's name is the constant prefix plus the current top UI's event name.
        GzTK.TKEvent(GzTK.TKE_ADVERTISE_COMPLETE_OVER_ + UIManager.GetCurTopUIEventName());
    }

    /// <summary>
    /// 设置当前使用
    /// </summary>
    public void setShowADOfUI()
    {

        try
        {
            UIClass peekUI = UIManager.Peek();
            if (peekUI != null)
            {
                // Copies the name and type into the existing adFrontUI and clears obj, so the
                // snapshot keeps no reference to the live window object.
                adFrontUI.luaUI_Name = peekUI.luaUI_Name;
                adFrontUI.type = peekUI.type;
                adFrontUI.obj = null;
            }
            else
            {
                // When Peek returns null, the snapshot becomes UI_Null with a placeholder name.
                adFrontUI.luaUI_Name = "无uiname";
                adFrontUI.type = UIType.UI_Null;
                adFrontUI.obj = null;
            }

            //记录堆栈
            if (Singleton<GzCdnManager>.Instance.getCdnData().ad_check_logic)
            {
                // The call-site stack is captured under the same CDN flag and later appended to
                // the AD_ERROR reason.
                adFrontStackTrace = GzLogic.GetStackTraceModelName();
            }

        }
        catch (Exception exception)
        {
            Debug.LogException(exception);
        }
    }

    public void checkAdVideoComplete()
    {
        try
        {
            bool isError = false;
            UIClass peekUI = UIManager.Peek();
            string strReason = string.Empty;
            // Only the UI type is compared, not the name; a different type counts as an error.
            if (peekUI.type == adFrontUI.type)
            {
                if (GzLog.AD_CHECK_LOG)
                {
                    Debug.LogError("广告前窗口与广告后窗口一致" + peekUI.type);
                }
            }
            else
            {
                isError = true;
                if (GzLog.AD_CHECK_LOG)
                {
                    Debug.LogError("广告前窗口与广告后窗口不一致" + peekUI.type + " : " + adFrontUI.type);
                }
                strReason = "ui not eq frUI:" + adFrontUI.type + " endUI " + peekUI.type;
            }

            //看看异常的窗口
            if (peekUI.type == UIType.UI_Null || peekUI.type == UIType.UI_GameOver)
            {
                isError = true;
                if (GzLog.AD_CHECK_LOG)
                {
                    Debug.LogError("广告结束时的窗口是没被认可的窗口时" + peekUI.type + " : " + adFrontUI.type);
                    Debug.LogError("调用广告的堆栈为" + adFrontStackTrace);
                    Debug.LogError("广告结束时的堆栈为" + GzLogic.GetStackTraceModelName());
                }

                strReason = "ui not eq frUI:" + adFrontUI.type + " endUI " + peekUI.type;
            }


            //如果没问题就另说
            if (isError)
            {

                // The reason and the saved call stack, joined by "...", are sent as one AD_ERROR
                // value.
                strReason = strReason + "..." + adFrontStackTrace;
                GzTK.TKEventOfValue("AD_ERROR", strReason);

            }

        }
        catch (System.Exception e)
        {
            // If Peek returned null, reading peekUI.type throws and ends up here, where it is
            // logged and no AD_ERROR is sent.
            Debug.LogException(e);
        }

    }




}
