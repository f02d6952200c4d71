/// <summary>
/// MessageTips 弹板的消息类型。
/// </summary>
public enum UIMessageType
{
    UI_INVITE_MESSAGE,  //好友邀请组队
}
