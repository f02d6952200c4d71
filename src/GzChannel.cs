/*
 * Reports which distribution channel the build runs on and answers channel-based questions, such
 * as which store, whether a consent flow applies, and whether the user is an iOS user in China.
 * The main channel comes from UmengUtils and the sub-channel from DeviceHelper.
 */
using UnityEngine;

public class GzChannel : Singleton<GzChannel>
{
    //获取主渠道
    public ChannelType getMainChannel()
    {
        return UmengUtils.m_channel;
    }

    //获取子渠道
    public string getSubChannel()
    {
        return DeviceHelper.getChannel();

    }

    public string getCurChannel()
    {
        // The main channel's enum name is used by default. For the CN channel the more specific
        // sub-channel string is returned instead.
        ChannelType mainChannel = getMainChannel();
        string result = mainChannel.ToString();
        if (mainChannel == ChannelType.CN)
        {
            result = DeviceHelper.getChannel();
        }
        return result;
    }

    public string getMessage()
    {
        return "当前渠道" + Singleton<GzChannel>.Instance.getCurChannel();
    }

    //判断 是不是TapTap渠道
    public bool isTaptap()
    {
        return getMainChannel() == ChannelType.TapTap;
    }

    //正式cn渠道
    public bool isCnChannel()
    {
        return getMainChannel() == ChannelType.CN;
    }

    //一般用作开发渠道
    public bool isUnity()
    {
        return false;
    }

    public bool isIOS()
    {
        return getMainChannel() == ChannelType.Ios;
    }

    public bool isGP()
    {
        return getMainChannel() == ChannelType.GP;
    }

    public static SystemLanguage getCurLanguage()
    {
        return Singleton<LanguageManager>.Instance.getLanguageType();
    }

    public bool isChinaIOSUser()
    {
        // The China check is only asked of WMSDKUtils on iOS, so every other channel gets false.
        if (isIOS())
        {
            return WMSDKUtils._isChinaUser();
        }
        return false;
    }

    public bool HasGDPR()
    {
        // True for the GP and iOS channels only.
        return isGP() || isIOS();
    }
}
