/*
 * Switches between two child panels of an activity view. ShowPanelWithPanelType shows fristPanel
 * for ACTIVITY_EXCHANGE_PANEL (1) and secondPanel for ACTIVITY_ACHIEVEMENT_PANEL (2), hiding the
 * other one.
 */
using UnityEngine;

public class ViewDoubleActivityPanel : MonoBehaviour
{
    public const int ACTIVITY_EXCHANGE_PANEL = 1;
    public const int ACTIVITY_ACHIEVEMENT_PANEL = 2;
    public UILabel activityNameLb;
    public UIButton closeBtn;
    public UILabel activityPropNumLb;
    public UISprite leftBtnFrist;
    public UISprite leftBtnSecond;
    public GameObject fristPanel;
    public GameObject secondPanel;
    public int curPanelType = ACTIVITY_EXCHANGE_PANEL;

    void Awake()
    {

    }

    void Start()
    {

    }

    void InitUI()
    {
        
    }

    public void ShowPanelWithPanelType(int panelType)
    {
        // Any other value leaves both panels as they are, and this method never updates
        // curPanelType.
        if (panelType == ACTIVITY_EXCHANGE_PANEL)
        {
            fristPanel.gameObject.SetActive(true);
            secondPanel.gameObject.SetActive(false);            
        }
        else if (panelType == ACTIVITY_ACHIEVEMENT_PANEL)
        {
            fristPanel.gameObject.SetActive(false);
            secondPanel.gameObject.SetActive(true);
        }
    }

    void RefreshPanel()
    {
        
    }
}
