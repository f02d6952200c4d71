/*
 * More-games card data filled from native JSON and serialized back whole when the card is clicked.
 */
using LitJson;

/// <summary>
/// 内推卡片（更多游戏）数据，由原生层返回的 json 填入；点击时原样交回原生层。
/// </summary>
public class innerPushGameData
{
    public string pkg_name;
    public string icon_image_path;
    public string title;
    public string subtitle;
    public string show_card_red_dot;    //"1" 显示红点

    public string getJsonString()
    {
        // LitJson writes every public field, so the returned JSON has the same shape as the JSON
        // the object was filled from.
        return JsonMapper.ToJson(this);
    }
}
