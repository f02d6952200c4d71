using LitJson;

/// <summary>
/// 首充奖励查询的回复: data 原样交给首充界面 (UIFirstChargePanel.setDataToPanel)
/// </summary>
public class FirstChargeRewardRecvContent : ServerDataBaseContent
{
    public JsonData data;
}
