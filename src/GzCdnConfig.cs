/*
 * Defines the three read-type codes for the protocol_63_read_type setting. canProtocol63OverSend40
 * returns the downloaded protocol_63_over_send_40 flag when the current channel allows CDN
 * control, and true otherwise.
 */
using LitJson;
using UnityEngine;

public class GzCdnConfig
{

    /// <summary>
    /// 每次都读
    /// </summary>
    public const int PROTOCOL_63_READ_TYPE_EVERY = 0;

    /// <summary>
    /// 只有每天第一次才会发协议
    /// </summary>
    public const int PROTOCOL_63_READ_TYPE_EVERY_DAY_ONE = 1;

    /// <summary>
    /// 只读数据 用OSS控制 
    /// </summary>
    public const int PROTOCOL_63_READ_TYPE_CDN = 2;//用OSS控制 

    public static bool canProtocol63OverSend40()
    {
        if (GzCdnManager.Instance.canCdnLofic())
        {
            return GzCdnManager.Instance.getCdnData().protocol_63_over_send_40;
        }
        return true;
    }

}
