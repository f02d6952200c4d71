using UnityEngine;

/// <summary>
/// 友盟统计: 主渠道 m_channel 与事件上报 m_builder.SendMessageByID(事件id, 参数)。
/// </summary>
public class UmengUtils
{
    //主渠道 (GP 包)
    public static ChannelType m_channel = ChannelType.GP;

    public static EventBuilder m_builder = new EventBuilder();

    /// <summary>
    /// Sends custom events to Umeng's MobclickAgent; an event with a value is sent as the
    /// event's label.
    /// </summary>
    public class EventBuilder
    {
        private AndroidJavaClass m_agent;

        public void SendMessageByID(string eventId, string value = null)
        {
            if (m_agent == null)
                m_agent = new AndroidJavaClass("com.umeng.analytics.MobclickAgent");
            if (Debugger.ifLog)
                Debugger.Log("Umeng event " + eventId + " : " + value);
            if (value == null)
                m_agent.CallStatic("onEvent", eventId);
            else
                m_agent.CallStatic("onEvent", eventId, value);
        }
    }
}
