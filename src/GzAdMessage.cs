/*
 * A debug MonoBehaviour whose public bool toggles, set in the Unity inspector, are polled every
 * frame to write ad state to the log or to force a video. The text builders read the current video
 * and insert channels and the channel list from the AdsManager singleton. getJavaMessage pulls the
 * native-side text from DeviceHelper. Each instance stores itself in the static field when Start
 * runs, so the last one started wins.
 */
using UnityEngine;

/// <summary>
/// 广告消息
/// </summary>
public class GzAdMessage : MonoBehaviour
{

    /// <summary>
    /// 展示消息
    /// </summary>
    public bool showMessage;

    /// <summary>
    ///是否展示ad game数据
    /// </summary>
    public bool showAllAdMessage;

    /// <summary>
    /// 获取随机值
    /// </summary>
    public bool getRandom;

    /// <summary>
    /// 测试循环插屏
    /// </summary>
    public bool testLoopAD;



    /// <summary>
    /// 实例
    /// </summary>
    public static GzAdMessage instance = null;

    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (showMessage)
        {
            // Each of these toggles is cleared before its work, so it fires once per flip.
            showMessage = false;
            Debug.Log(getAdMessage());
        }

        if (showAllAdMessage)
        {
            showAllAdMessage = false;

            Debug.LogError(Gz_Ad_Message_Logic.Instance().getMessage());
        }

        // getRandom only resets itself.
        if (getRandom)
        {
            getRandom = false;
        }

        // This toggle is never cleared. While it stays on, every frame sets the Supersonic
        // channel, sets playToutiaoThisTime false and calls showLoginVideo(false).
        if (testLoopAD)
        {
            Singleton<AdsManager>.Instance.curVideoChannel = AdsManager.ADChannel.ID_Supersonic;
            Singleton<AdsManager>.Instance.playToutiaoThisTime = false;
            Singleton<AdsManager>.Instance.showLoginVideo(false);
        }
    }

    /// <summary>
    /// 获取广告消息
    /// </summary>
    /// <returns></returns>
    public string getAdMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("广告信息");
        sb.append("curVideoChannel" + Singleton<AdsManager>.Instance.curVideoChannel + " : curInsertChannel " + Singleton<AdsManager>.Instance.curInsertChannel);
        sb.append("视频列表");
        // One line per entry of curVideoChannelList, numbered from 0.
        for (int i = 0; i < Singleton<AdsManager>.Instance.curVideoChannelList.Count; i++)
        {
            sb.append("第" + i + "个是" + Singleton<AdsManager>.Instance.curVideoChannelList[i]);
        }
        return sb.getMessageOfReplaceLine();
    }


    /// <summary>
    /// 获取该次可播放的内容
    /// </summary>
    /// <returns></returns>
    public string getCanPlayMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("奖励视频 共" + Singleton<AdsManager>.Instance.curVideoChannelList.Count + "个");
        for (int i = 0; i < Singleton<AdsManager>.Instance.curVideoChannelList.Count; i++)
        {
            // Each video channel is checked against the login-video scene, while the insert
            // channel below is checked against the image scene.
            sb.append("第" + i + "个" + Singleton<AdsManager>.Instance.curVideoChannelList[i] +
                       ":是否可播" + AdsUtils.adCanShow(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, Singleton<AdsManager>.Instance.curVideoChannelList[i]));
        }

        sb.append("插屏视频 当前值 为:" + Singleton<AdsManager>.Instance.curInsertChannel + "是否可播放");
        sb.append(AdsUtils.adCanShow(AdsManager.AD_SENCE.SENCE_IMAGE, Singleton<AdsManager>.Instance.curInsertChannel));


        return sb.getMessageOfReplaceLine();
    }


    /// <summary>
    /// 获取Java广告消息
    /// </summary>
    /// <returns></returns>
    public string getJavaMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("java端ad信息");
        sb.append(DeviceHelper.GetAdJavaMessage());

        return sb.getMessageOfReplaceLine();
    }

}
