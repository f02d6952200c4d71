using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mail box: LocalEmailManager's mail, one row a mail (title, received date, time left, unread mark); a row opens
/// its mail and marks it read, and the lobby's red dot follows.
/// </summary>
public class EmailPanelManager : MonoBehaviour
{
    //邮件行模板 (不显示): title, time, leftTime, noRead
    public GameObject itemTemplate;
    //打开的一封邮件
    public GameObject detail;
    public UILabel detailTitle;
    public UILabel detailContent;

    private List<EmailItem> emails;
    private List<GameObject> rows = new List<GameObject>();

    void Start()
    {
        RefreshList();
    }

    private void RefreshList()
    {
        foreach (GameObject row in rows)
        {
            Destroy(row);
        }
        rows.Clear();
        LocalEmailManager manager = Singleton<LocalEmailManager>.Instance;
        emails = manager.GetLocalEmail();
        // Unread mail with a reward first, read mail without one last; newer first within a rank.
        emails.Sort(delegate (EmailItem x, EmailItem y)
        {
            int ret = manager.GetSortIndex(x) - manager.GetSortIndex(y);
            return ret == 0 ? y.receiveTime.CompareTo(x.receiveTime) : ret;
        });
        for (int i = 0; i < emails.Count; i++)
        {
            GameObject row = NGUITools.AddChild(itemTemplate.transform.parent.gameObject, itemTemplate);
            row.name = "mail" + i;
            row.SetActive(true);
            row.transform.Find("title").GetComponent<UILabel>().text = emails[i].title;
            row.transform.Find("time").GetComponent<UILabel>().text = manager.GetReceiveTime(emails[i]);
            row.transform.Find("leftTime").GetComponent<UILabel>().text = manager.GetLeftEmailTime(emails[i]);
            row.transform.Find("noRead").gameObject.SetActive(!emails[i].hasRead);
            UIEventListener.Get(row).onClick = OnClickEmail;
            rows.Add(row);
        }
    }

    public void OnClickEmail(GameObject row)
    {
        Singleton<AudioManager>.Instance.playButton();
        EmailItem email = emails[int.Parse(row.name.Substring(4))];
        // Mail that ran out while the box was open is dropped instead of opened.
        if (Singleton<LocalEmailManager>.Instance.isOutOfDate(email))
        {
            RefreshList();
            return;
        }
        email.hasRead = true;
        Singleton<LocalEmailManager>.Instance.SaveEmail(emails);
        detailTitle.text = email.title;
        detailContent.text = email.content;
        detail.SetActive(true);
        RefreshList();
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshEmailRedot, null);
    }

    public void OnCloseEmail()
    {
        detail.SetActive(false);
    }

    public void OnClose()
    {
        Singleton<AudioManager>.Instance.playButton();
        UIManager.PopUI();
        // The lobby hid its coins and diamonds when it opened the box.
        GameObject startUIObj = UIManager.GetUI(UIType.UI_Start);
        if (startUIObj)
        {
            startUIObj.GetComponent<LoginPanelManager>().showGoldAndDiamondUI();
        }
    }
}
