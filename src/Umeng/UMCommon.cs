/*
 * Starts the Umeng common SDK on Android through JNI. The current Unity activity, app key,
 * channel, device type and optional push secret are passed to the SDK's static init method.
 */
using UnityEngine;

namespace Umeng
{
    public class UMCommon
    {
        public enum DeviceType
        {
            Phone = 0,
            Box = 1
        }

        public static void Init(string appkey, string channelId, DeviceType deviceType = DeviceType.Phone, string pushSecret = null)
        {
            AndroidJavaObject curActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jo = new AndroidJavaClass("umeng.com.u3dcommon.UMU3DCommonSDK");
            // The device type is sent as its int value, so Phone is 0 and Box is 1.
            jo.CallStatic("init", new object[]{curActivity, appkey, channelId, (int)deviceType, pushSecret});
        }
    }
}
