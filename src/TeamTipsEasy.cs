/*
 * A short-lived popup with one label per message: Start fills every label with localized text, and
 * setTips then shows the label picked by a code and destroys the popup's GameObject 1.5 seconds
 * later.
 */
using UnityEngine;

public class TeamTipsEasy: MonoBehaviour
{
    public UILabel Label_Null;
    public UILabel Label_Erro;
    public UILabel Label_Full;
    public UILabel Label_Kickedout;
    public UILabel Label_Jiesan;
    public UILabel Label_NetException;
    public UILabel Label_Renshu;

    // Use this for initialization
    void Start()
    {
        initLanguage();

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Codes 1 to 7 map to the labels in the order they are declared, so setTips(4) shows
    /// Label_Kickedout; any other code falls back to Label_NetException. The method only shows a
    /// label and never hides the others.
    /// </summary>
    public void setTips(int code) {
        switch (code) {
            case 1:
                Label_Null.gameObject.SetActive(true);
                break;
            case 2:
                Label_Erro.gameObject.SetActive(true);
                break;
            case 3:
                Label_Full.gameObject.SetActive(true);
                break;
            case 4:
                Label_Kickedout.gameObject.SetActive(true);
                break;
            case 5:
                Label_Jiesan.gameObject.SetActive(true);
                break;
            case 6:
                Label_NetException.gameObject.SetActive(true);
                break;
            case 7:
                Label_Renshu.gameObject.SetActive(true);
                break;
            default:
                Label_NetException.gameObject.SetActive(true);
                break;
        }

        //延时1.5秒 自杀
        Invoke("destroyme", 1.5f);
    }

    void initLanguage()
    {
        Label_Null.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("team_tips_easy_null");
        Label_Erro.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("team_tips_easy_erro");
        Label_Full.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("team_tips_easy_full");
        Label_Kickedout.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("team_tips_easy_kickedout");
        Label_Jiesan.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("team_tips_easy_jiesan");
        Label_NetException.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("team_tips_easy_netexception");
        Label_Renshu.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("team_btn_alert");
    }

    void destroyme() {
        UnityEngine.GameObject.Destroy(gameObject);
    }

}
