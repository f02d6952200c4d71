/*
 * Shows floating text tips and keeps the same text from appearing twice at once. It also creates
 * the team pop-up from a code. Two parallel lists pair each live tip component with its text, and
 * showTipOnce first prunes entries whose objects were destroyed before it checks for a duplicate.
 * Remove lets a tip drop itself from both lists by index. Both kinds of tip are parented under
 * GameValues.UITipsPanel when it exists.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Floating tips (prefab/Tips/tips1) under GameValues.UITipsPanel; a text already showing is not
/// shown again. Team tips are the TeamTipsEasy pop-up with a code.
/// </summary>
public class TipsManager : Singleton<TipsManager>
{
    // 正在显示的提示和它的文字
    private List<Tips1DestroyBehaviour> m_listTips = new List<Tips1DestroyBehaviour>();
    /// <summary>
    /// Kept index-aligned with m_listTips: every add and remove touches both lists at the same
    /// index.
    /// </summary>
    private List<string> m_listTipsText = new List<string>();

    public void showTipOnce(string text, Vector3 pos, bool canMove = false)
    {
        // Walks backwards so RemoveAt does not shift entries that have not been checked yet.
        for (int i = m_listTips.Count - 1; i >= 0; i--)
        {
            // 已经被别处销毁的不算
            if (m_listTips[i] == null)
            {
                m_listTips.RemoveAt(i);
                m_listTipsText.RemoveAt(i);
            }
        }
        // An exact text match with a live tip suppresses the new one entirely.
        if (m_listTipsText.Contains(text))
        {
            return;
        }
        GameObject hintGO = Object.Instantiate(Resources.Load("prefab/Tips/tips1")) as GameObject;
        if (hintGO == null)
        {
            return;
        }
        if (Singleton<GameValues>.Instance.UITipsPanel != null)
        {
            hintGO.transform.parent = Singleton<GameValues>.Instance.UITipsPanel.transform;
        }
        hintGO.transform.localScale = Vector3.one;
        hintGO.transform.localPosition = pos;
        UILabel label = hintGO.GetComponent<UILabel>();
        if (label != null)
        {
            label.text = text;
            Transform bg = hintGO.transform.Find("bg");
            if (bg != null)
            {
                // The background is sized to the label plus a fixed 500 margin, so a label 200
                // wide gets a background 700 wide.
                bg.GetComponent<UISprite>().width = label.width + 500;
            }
        }
        // tips1 自带渐隐销毁的组件
        Tips1DestroyBehaviour behaviour = hintGO.GetComponent<Tips1DestroyBehaviour>();
        // If the prefab lacks the fade component, it is added so that every tracked entry has one.
        if (behaviour == null)
        {
            behaviour = hintGO.AddComponent<Tips1DestroyBehaviour>();
        }
        if (canMove)
        {
            behaviour.OnUpdatePos();
        }
        m_listTips.Add(behaviour);
        m_listTipsText.Add(text);
    }

    /// <summary>
    /// Removes by the shared index to keep both lists aligned; a tip that is not in the list is
    /// ignored.
    /// </summary>
    public void Remove(Tips1DestroyBehaviour tip)
    {
        int index = m_listTips.IndexOf(tip);
        if (index >= 0)
        {
            m_listTips.RemoveAt(index);
            m_listTipsText.RemoveAt(index);
        }
    }

    // code 见 TeamTipsEasy.setTips
    public void showTeamTips(int code)
    {
        GameObject go = Object.Instantiate(Resources.Load("UIPanels/TeamTipsEasy")) as GameObject;
        if (go == null)
        {
            return;
        }
        if (Singleton<GameValues>.Instance.UITipsPanel != null)
        {
            go.transform.parent = Singleton<GameValues>.Instance.UITipsPanel.transform;
        }
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponent<TeamTipsEasy>().setTips(code);
    }
}
