using UnityEngine;
using LitJson;

/// <summary>
/// The notice board: one tab a saved notice (NativeDataManager's notice JSON, as NetForNotice kept it), the chosen
/// notice's title and text, and the close button.
/// </summary>
public class NoticePanelManager : MonoBehaviour
{
    //标签页模板 (不显示), 其 Label 为公告标题
    public GameObject tabTemplate;
    public UILabel titleLabel;
    public UILabel contentLabel;

    private JsonData tabs;

    void Start()
    {
        NoticePanelData notice = JsonMapper.ToObject<NoticePanelData>(Singleton<NativeDataManager>.Instance.GetNoticeJsonData());
        tabs = notice.data.tabs;
        // A reply kept for a new version without tabs leaves the board empty.
        for (int i = 0; tabs != null && i < tabs.Count; i++)
        {
            GameObject tab = NGUITools.AddChild(tabTemplate.transform.parent.gameObject, tabTemplate);
            tab.name = "tab" + i;
            tab.SetActive(true);
            tab.GetComponentInChildren<UILabel>().text = tabs[i]["title"].ToString();
            UIEventListener.Get(tab).onClick = OnTab;
        }
        if (tabs != null && tabs.Count > 0)
        {
            ShowNotice(0);
        }
    }

    public void OnTab(GameObject tab)
    {
        Singleton<AudioManager>.Instance.playButton();
        ShowNotice(int.Parse(tab.name.Substring(3)));
    }

    private void ShowNotice(int index)
    {
        titleLabel.text = tabs[index]["title"].ToString();
        contentLabel.text = tabs[index]["content"].ToString();
    }

    public void OnClose()
    {
        Singleton<AudioManager>.Instance.playButton();
        UIManager.PopUI();
    }
}
