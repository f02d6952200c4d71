using LitJson;

/// <summary>
/// 设置界面的内推卡片数据，点击时以 json 交回原生层。
/// </summary>
public class innerPushSettingGameData
{
    public string getJsonString()
    {
        return JsonMapper.ToJson(this);
    }
}
