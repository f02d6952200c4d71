/*
 * Binds a UIToggle to the online setting. On Start the toggle's initial state comes from
 * NativeDataManager, and each click copies the toggle value into GameValues.OnNet and persists it
 * through setOnline, skipping the write when the value is unchanged.
 */
using UnityEngine;

public class OnlineController : MonoBehaviour
{
    private UIToggle m_UIToggle = null;

    // Use this for initialization
    void Start()
    {
        m_UIToggle = GetComponent<UIToggle>();
        m_UIToggle.startsActive = Singleton<NativeDataManager>.Instance.getOnline();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void onClick()
    {
       if (Singleton<GameValues>.Instance.OnNet == m_UIToggle.value)
        {
            return;
        }
	    Singleton<GameValues>.Instance.OnNet = m_UIToggle.value;
	    Singleton<NativeDataManager>.Instance.setOnline(Singleton<GameValues>.Instance.OnNet);
    }
}
