/*
 * Shows a reward effect by turning on the child of effectRoot with the given name and remembering
 * it, so that RestartEffectGo and CloseEffect can act on it later. RefreshRewardPanel rebuilds
 * both reward grids from lists of prop id and count. Each grid is emptied and then refilled with
 * copies of the rewardItem template.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 获得奖励特效界面（Lua 通过 GetRewardEffectWrap 使用）：播放指定名字的特效，
/// 在两个格子里列出奖励，显示关闭按钮。
/// </summary>
public class GetRewardEffect : MonoBehaviour
{
    public bool test;

    public Transform effectRoot;    //特效节点的父节点，子节点按特效名字查找
    public UIGrid rewardGrid;       //第一组奖励
    public UIGrid rewardGrid2;      //第二组奖励
    public GameObject rewardItem;   //奖励格子模板（带 RewardItem）
    public GameObject closeBtn;

    private GameObject m_curEffect;

    public void ShowGetRewardEffect(string name)
    {
        if (effectRoot == null)
            return;
        // Transform.Find looks up the name among effectRoot's children, so the effect must sit
        // under effectRoot with exactly that name.
        Transform effect = effectRoot.Find(name);
        if (effect == null)
        {
            Debugger.LogError("没有奖励特效 " + name);
            return;
        }
        m_curEffect = effect.gameObject;
        m_curEffect.SetActive(true);
    }

    public void RefreshRewardPanel(List<PropVarDataItem> items, List<PropVarDataItem> items2)
    {
        fillGrid(rewardGrid, items);
        fillGrid(rewardGrid2, items2);
    }

    public void ShowCloseBtn()
    {
        if (closeBtn != null)
            closeBtn.SetActive(true);
    }

    public void CloseEffect(GameObject go)
    {
        if (go != null)
            go.SetActive(false);
        // Forgetting the closed effect makes a later RestartEffectGo do nothing.
        if (go == m_curEffect)
            m_curEffect = null;
    }

    /// <summary>
    /// 重新播放当前特效。
    /// </summary>
    public void RestartEffectGo()
    {
        if (m_curEffect == null)
            return;
        // Turning the object off and on again runs its components' OnDisable and OnEnable once
        // more.
        m_curEffect.SetActive(false);
        m_curEffect.SetActive(true);
    }

    private void fillGrid(UIGrid grid, List<PropVarDataItem> items)
    {
        if (grid == null || rewardItem == null)
            return;
        // Goes backwards through the children and destroys the items of the previous fill; a null
        // list leaves the grid empty.
        for (int i = grid.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(grid.transform.GetChild(i).gameObject);
        }
        if (items == null)
            return;
        foreach (PropVarDataItem item in items)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, rewardItem);
            go.SetActive(true);
            // Only propId and propNum are passed on to the cell's RewardItem.
            RewardGirdItem girdItem = new RewardGirdItem();
            girdItem.propId = item.propId;
            girdItem.propNum = item.propNum;
            RewardItem reward = go.GetComponent<RewardItem>();
            if (reward != null)
                reward.SetPropGirdItem(girdItem);
        }
        grid.Reposition();
    }
}
