/// <summary>
/// 带设备信息的用户请求 (查询周卡状态)
/// </summary>
public class SendUserDeviceData : Serialize
{
    public int userId;
    public int idType;
    public string deviceId;
}
