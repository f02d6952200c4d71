/*
 * Builds the reward list from the user's qualifying reward configs, one cell per entry under the
 * grid node. Entry i is paired with the icon of segment i+1, so the first entry gets segment 1.
 * Each cell's drag component is pointed at the scroll view so that dragging a cell scrolls the
 * list. OnClickClose pops the top UI.
 */
using UnityEngine;
using Qualifying;

public class QualifyingRewardInfoComponent : MonoBehaviour
{
	[TooltipAttribute("根节点")][SerializeField] private GameObject _grid;
	[TooltipAttribute("Cell")][SerializeField] private GameObject _cellPrefab;
	[TooltipAttribute("ScrollView")][SerializeField] private UIScrollView _scrollView;

	// Use this for initialization
	void Start()
	{
		var list = Singleton<UserDataManager>.Instance.mQualifyingRewardCfgList;
		if (list != null && list != null && list.Count > 0)
		{
			for (int i = 0; i < list.Count; i++)
			{
				var go = NGUITools.AddChild(_grid, _cellPrefab);
				if (go != null)
				{
					var com = go.AddComponent<QualifyingItem>();
					com.SetData(list[i], QualifyingConfig.GetSegmentIconName((Segment)(i + 1)));
				}

				UIDragScrollView tempUIDragScrollView = go.GetComponent<UIDragScrollView>();

				tempUIDragScrollView.scrollView = _scrollView;
			}
		}
	}

	public void OnClickClose()
	{
		UIManager.PopUI();
	}

}
