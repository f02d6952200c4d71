/*
 * Builds and runs a two-tab hero skin panel. Start finds the NGUI widgets and loads skin and skill
 * configuration. Two coroutines then fill a normal grid (skinType 1) and a super grid (skinType 2)
 * with one prefab item per skin, sorted by purchase type and unlock state. Each item's GameObject
 * name encodes its list position and skin id, and getSkinItemConfigByName decodes that name to get
 * the config back from any button click. setSkinItemIsSelect switches an item's look and is the
 * only method here that writes the chosen skin to UserDataManager. Unlocks go through gold and
 * diamond requests whose callbacks move the selection.
 */
using System;
using UnityEngine;
using LuaFramework;
using LitJson;
using System.Collections.Generic;
using System.Collections;

public class ChooseSkinPanelManager : MonoBehaviour
{
    /// <summary>
    /// When true at Start, the panel opens on the super tab. Start resets it to false and then
    /// calls superBarClick. It is read only in Start, so setting it after Start has run changes
    /// nothing.
    /// </summary>
    public bool isSuper = false;

    private UILabel titleLabel;
    private UISprite titleNormalBg;
    private UISprite titleSuperBg;
    private GameObject closeButton;
    private UIGrid gridNormal;
    private UIGrid gridSuper;
    private GameObject titleBar1;
    private GameObject titleBar2;
    private UILabel goldLabel;
    /// <summary>
    /// Although public, it is overwritten in initViewControl with the label found under
    /// Num_diamond, so any value assigned before Start is replaced.
    /// </summary>
    public UILabel diamondLabel;

	/// <summary>
	/// The item currently drawn as selected. It is set by setSkinItemIsSelect when an item is
	/// selected, and is never cleared when an item is deselected. It stays null until an item
	/// matching UserDataManager's skin id, or a newly chosen one, is selected.
	/// </summary>
	private GameObject currentSkinObj = null;
	/// <summary>
	/// The item whose gold or diamond unlock request is pending. The response callbacks decode its
	/// name to find the config and then select it. Selecting an ordinary item sets it back to null.
	/// </summary>
	private GameObject touchSkinObj = null;
	/// <summary>
	/// The full skin config list, loaded by Start or by filterNewHero, whichever runs first. Every
	/// tab list and every name lookup reads from it.
	/// </summary>
	private List<SkinItemConfig> skinListCoinfigData= null;
    /// <summary>
    /// Skill data keyed by skill id, loaded from CSV/skill. When it is null, initSkinItem leaves
    /// each item's skill icons as they are in the prefab.
    /// </summary>
    private Dictionary<int, SkillData> skillConfigItem = null;

    /// <summary>
    /// Built items keyed by the config's skinId parsed as an int, not by its id. initSkinItem fills
    /// it, and RefreshActivitesHero reads it.
    /// </summary>
    private Dictionary<int, GameObject> _skinItemDic = new Dictionary<int, GameObject>();

    /// <summary>
    /// The id and skinIndex of the new hero with the lowest skinIndex on each tab, as chosen by
    /// filterNewHero. An id of 0 means none. createSkinGrid finds these ids in the sorted list to
    /// work out the scroll offset.
    /// </summary>
    private int m_nNewNormalHeroId = 0;         //存储新英雄
    private int m_nNewNormalHeroIndex = 0;
    private int m_nNewSuperHeroId = 0;
    private int m_nNewSuperHeroIndex = 0;

    /// <summary>
    /// Set by setNewHeroInfo. Only when it is true does createSkinGrid compute a scroll offset
    /// toward the new hero.
    /// </summary>
    private bool m_bShowNewHero = false;
    /// <summary>
    /// Scroll offsets counted in rows of four items. refreshGrid applies them as multiples of 420
    /// units. A non-zero value for the visible tab also shortens the build coroutine's pause to one
    /// frame. Each tab button sets the other tab's value back to 0.
    /// </summary>
    private float m_fNormalScroviewOffset = 0f;
    private float m_fSuperScroviewOffset = 0f;
    /// <summary>
    /// Set by SetFromUI. ButtonClose and OnCompositeBtn reopen this UI after closing the panel,
    /// unless it is UI_Null.
    /// </summary>
    private UIType fromUI;
    public bool isTest = false;

	/// <summary>
	/// The sorted config list of the visible tab. refreshScrollViewWithType rebuilds it, and
	/// resetGridItemInfo indexes into it.
	/// </summary>
	private List<SkinItemConfig> curTabSkinDataList = new List<SkinItemConfig>();
	/// <summary>
	/// 1 for the normal tab and 2 for the super tab. These match the SkinItemConfig.skinType values
	/// used to filter the lists.
	/// </summary>
	private int curSkinTab = 1;

	/// <summary>
	/// Item names are initValueSort + listIndex * initIndexSort + id. For example, list index 3 and
	/// id 152 give 1003000152. The base keeps every name at ten digits, so text order and numeric
	/// order agree. The id comes back as name % initIndexSort, which works only while ids stay
	/// below 1000000, and the sum fits an int only while listIndex is at most 1147.
	/// </summary>
	private int initValueSort = 1000000000; //初始排序值
	private int initIndexSort = 1000000; //初始化index步进值

    void Update()
    {
        if (isTest)
        {
        }
    }

	/// <summary>
	/// Builds the panel once, in this order: widgets, data, tab bars, both grids, then the starting
	/// tab. State from setNewHeroInfo or isSuper takes effect only if it is set before this runs.
	/// </summary>
	void Start ()
	{
        // The buy-hero activity raises this event after a purchase, and RefreshHero then moves the
        // selection to the bought hero. OnDestroy removes the same handler, so the two calls must
        // stay matched.
        EventDispatcher.instance.AddEventListener(EventNameList.eEventBuyHeroActivities_BuySuccsee, RefreshHero);
        UmengUtils.m_builder.SendMessageByID(GAEventType.SHOW_HERO_INTERFACE);
        // Must run before anything below touches the widget fields, because all of them are looked
        // up here by path under ScaleContainer.
        initViewControl();
		// The list may already be loaded if setNewHeroInfo was called before Start.
		if (skinListCoinfigData == null) {
			skinListCoinfigData = ConditionManager.Instance.getSkinConfigItem ();
		}

        if (skillConfigItem == null)
        {
            skillConfigItem = LoadSkill.getSkillDictionary("CSV/skill");
        }

        titleLabel.text = LanguageManager.Instance.getLanguageByTID("panel_title_hero");

		GameObject titleBarOffA = titleBar1.transform.FindChild("titlebg_off").gameObject;
		GameObject titleBarOffB = titleBar2.transform.FindChild("titlebg_off").gameObject;
        Transform heroNewTxt = titleBar2.transform.FindChild("redot");
        GameObject titleBarOnB = titleBar2.transform.FindChild("titlebg_on").gameObject;
        // Each tab bar has an off sprite that works as its button and an on sprite that marks the
        // active tab. The super tab starts with its on sprite hidden.
        titleBarOnB.SetActive(false);

		goldLabel.text = UserDataManager.Instance.CoinNum.ToString ();
        diamondLabel.text = UserDataManager.Instance.DiamondNum.ToString();

        //清除新皮肤刷新红点
        NativeDataManager.Instance.showNewSkinTabOver(1);
        // Finds the first super skin that is flagged new and still locked. The super tab's red dot
        // keeps its new label only if such a skin exists and isShowNewSkinTab(2) returns true.
        // Otherwise the dot is hidden.
        int nNewHeadId = 0;
        foreach (SkinItemConfig s in skinListCoinfigData)
        {
            if (s.skinType == 2 && s.skinNew == 1)         //超级皮肤
            {
                if (!UserDataManager.Instance.getIsUnlockSkinId(s.id))
                {
                    nNewHeadId = s.id;
                    break;
                }
            }
        }

        if (nNewHeadId != 0)        //有未解锁的超级皮肤
        {
            if (NativeDataManager.Instance.isShowNewSkinTab(2))     //是否已经显示组新UI
            {
                heroNewTxt.FindChild("lebel").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("hero_panel_tag_new");
            }
            else
            {
                heroNewTxt.gameObject.SetActive(false);
            }
        }
        else
        {
            heroNewTxt.gameObject.SetActive(false);
        }
        
		UIEventListener.Get(closeButton.gameObject).onClick = ButtonClose;
        UIEventListener.Get(titleBarOffA).onClick = normalBarClick;
        UIEventListener.Get(titleBarOffB).onClick = superBarClick;
		// Starts both grid coroutines. Items appear over later frames, so the code below must not
		// assume the grids are already filled.
		initSkinInfo ();

        // curSkinTab can already be 2 when filterNewHero found no new normal hero. It is reset to
        // 1 first because superBarClick returns early when the tab is already 2. Without the
        // reset, the title, the bars and the tab list would never be switched.
        if (curSkinTab == 2)
        {
            curSkinTab = 1;
            superBarClick(null);
        }

        // Same pattern as above for a caller that set isSuper. If the previous block already
        // switched to the super tab, this call returns early.
        if (isSuper)
        {
            isSuper = false;
            superBarClick(null);
        }
    }

    void OnDestroy()
    {
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventBuyHeroActivities_BuySuccsee, RefreshHero);
    }

    /// <summary>
    /// Event handler. The event payload is ignored, and the hero id is read from
    /// BuyHeroActivitiesDataManager.
    /// </summary>
    void RefreshHero(object obj)
    {
        RefreshActivitesHero(BuyHeroActivitiesDataManager.Instance.HeroID);
    }

    /// <summary>
    /// Call this before Start. The values it sets decide the opening tab and the scroll offset used
    /// while the grids are built. If bShowNewHero is false or heros is null, no new-hero state is
    /// computed and both grids open at the top.
    /// </summary>
    public void setNewHeroInfo(List<int> heros, bool bShowNewHero = false)
    {
        m_bShowNewHero = bShowNewHero;
        if (bShowNewHero && heros != null)
        {
            filterNewHero(heros);
        }
    }

    /// <summary>
    /// Picks the new hero with the lowest skinIndex for each skin type from heros, skipping ids
    /// that have no config. Example: heros [12, 7, 30], where 12 and 7 are type 1 with skinIndex 5
    /// and 3 and 30 is type 2, gives normal id 7 with index 3 and super id 30. Values already in
    /// the fields are not reset before the scan.
    /// </summary>
    void filterNewHero(List<int> heros)
    {
        // Add throws if the config list contains the same id twice.
        Dictionary<int, SkinItemConfig> skinDic = new Dictionary<int, SkinItemConfig>();

        if (skinListCoinfigData == null)
        {
            skinListCoinfigData = ConditionManager.Instance.getSkinConfigItem();
        }

        foreach (SkinItemConfig item in skinListCoinfigData)
        {
            skinDic.Add(item.id, item);
        }

        for (int i = 0; i < heros.Count; i++)
        {
            if (skinDic.ContainsKey(heros[i]))
            {
                // Any type other than 1 counts as super here.
                if (skinDic[heros[i]].skinType == 1)
                {
                    if (m_nNewNormalHeroId == 0)
                    {
                        m_nNewNormalHeroId = heros[i];
                        m_nNewNormalHeroIndex = skinDic[heros[i]].skinIndex;
                    }
                    else if (skinDic[heros[i]].skinIndex < m_nNewNormalHeroIndex)
                    {
                        m_nNewNormalHeroId = heros[i];
                        m_nNewNormalHeroIndex = skinDic[heros[i]].skinIndex;
                    }
                }
                else
                {
					if (m_nNewSuperHeroId == 0)
					{
						m_nNewSuperHeroId = heros [i];
						m_nNewSuperHeroIndex = skinDic [heros [i]].skinIndex;
					}
					else if (skinDic [heros [i]].skinIndex < m_nNewSuperHeroIndex)
					{
						m_nNewSuperHeroId = heros [i];
						m_nNewSuperHeroIndex = skinDic [heros [i]].skinIndex;
					}
                }
            }
        }

        //普通英雄没有新英雄
        if (m_nNewNormalHeroId == 0)
        {
            // With no new normal hero, the panel opens on the super tab. Start applies this by
            // calling superBarClick.
            curSkinTab = 2;
        }

        //清除新英雄小红点
        if (curSkinTab == 1)
        {
            // Only on the normal tab: if some normal skin is flagged new and tab 1 is still
            // reported as showing its new mark, tab 1 is marked as seen.
            int nNewHeadId = 0;
            foreach (SkinItemConfig s in skinListCoinfigData)
            {
                if (s.skinType == 1 && s.skinNew == 1)
                {
                    nNewHeadId = s.id;
                    break;
                }
            }

            if (nNewHeadId != 0)
            {
                if (NativeDataManager.Instance.isShowNewSkinTab(1))
                {
                    NativeDataManager.Instance.showNewSkinTabOver(1);
                }
            }

            // Both branches then overwrite m_nNewSuperHeroId with the first super skin flagged new
            // in config order, if there is one. This replaces the id picked from heros.
            foreach (SkinItemConfig s in skinListCoinfigData)
            {
                if (s.skinType == 2 && s.skinNew == 1)         //超皮
                {
                    m_nNewSuperHeroId = s.id;
                    break;
                }
            }
        }
        else
        {
            foreach (SkinItemConfig s in skinListCoinfigData)
            {
                if (s.skinType == 2 && s.skinNew == 1)         //超皮
                {
                    m_nNewSuperHeroId = s.id;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Looks up every widget by a fixed child path under this panel. If a prefab node is renamed,
    /// FindChild returns null and the following call throws.
    /// </summary>
    void initViewControl()
    {
        Transform panelContainer = transform.FindChild("ScaleContainer");
        float value = 0f;
        // Half of the logical height above 720. Example: GameConfigs.height 1280 at scale 1 gives
        // (1280 - 720) / 2 = 280, which is added to the container's y.
        value = (GameConfigs.height / transform.localScale.x - 720f) / 2;
        panelContainer.localPosition = new Vector3(panelContainer.localPosition.x, panelContainer.localPosition.y + value, 0);

        titleLabel = panelContainer.FindChild("title").GetComponent<UILabel>();
        titleNormalBg = panelContainer.Find("titlebg_bg").GetComponent<UISprite>();
        titleSuperBg = panelContainer.Find("titlebg_bg2").GetComponent<UISprite>();
        closeButton = panelContainer.FindChild("Return").gameObject;
		gridNormal = panelContainer.FindChild("NormalScroll").FindChild("NormalGrid").GetComponent<UIGrid>();
		gridSuper = panelContainer.FindChild("SuperScroll").FindChild("SuperGrid").GetComponent<UIGrid>();
		titleBar1 = panelContainer.FindChild("titlebar").gameObject;
		titleBar2 = panelContainer.FindChild("titlebar2").gameObject;
		goldLabel = panelContainer.FindChild("Num_gold").FindChild("gold_label").GetComponent<UILabel>();
		diamondLabel = panelContainer.FindChild("Num_diamond").FindChild("diamond_label").GetComponent<UILabel>();
    }

    /// <summary>
    /// Sizes both scroll panels to the screen, shows the grid of the current tab, and starts
    /// building both grids.
    /// </summary>
    void initSkinInfo()
	{
        UIPanel normalPanel = gridNormal.transform.parent.gameObject.GetComponent<UIPanel>();
        // Both panels clip to an area 1160 wide and as tall as the logical height minus 120. The
        // clip centre moves down by half of the height beyond 720. Example: logical height 1280
        // gives a clip height of 1160 and a y offset of -(1280 - 120 - 600) / 2 = -280.
        normalPanel.baseClipRegion = new Vector4(0, 0, 1160, GameConfigs.height / transform.localScale.x - 120f);
        normalPanel.clipOffset = new Vector2(0, -(GameConfigs.height / transform.localScale.x - 120 - 600) / 2);

        UIPanel superPanel = gridSuper.transform.parent.gameObject.GetComponent<UIPanel>();
        superPanel.baseClipRegion = new Vector4(0, 0, 1160, GameConfigs.height / transform.localScale.x - 120f);
        superPanel.clipOffset = new Vector2(0, -(GameConfigs.height / transform.localScale.x - 120 - 600) / 2);

		// Only the active tab's grid is visible, but both grids are still filled.
		gridNormal.gameObject.SetActive (curSkinTab == 1 ? true : false);
		gridSuper.gameObject.SetActive (curSkinTab == 1 ? false : true);

		// The two coroutines run interleaved, and each one pauses once after its first eight
		// items.
		StartCoroutine (createSkinGrid (1));
		StartCoroutine (createSkinGrid (2));
	}

	/// <summary>
	/// Coroutine that builds all items of one tab. It filters and sorts the configs, works out the
	/// new-hero row if needed, and creates the items in sorted order. It then adds blank fillers
	/// and lays the grid out.
	/// </summary>
	IEnumerator createSkinGrid(int heroType)
	{
		// Collects the configs of the given skinType in list order before sorting.
		List<SkinItemConfig> TabSkinDataList = new List<SkinItemConfig> ();
		foreach (SkinItemConfig item in skinListCoinfigData) {
				if (item.skinType == heroType) {
				

				TabSkinDataList.Add (item);
			}
		}

		// Orders by sortIndex first (values 0 to 6, so the subtraction cannot overflow) and breaks
		// ties by skinIndex. refreshScrollViewWithType uses the same comparison.
		TabSkinDataList.Sort (delegate(SkinItemConfig x, SkinItemConfig y) {
			int aa = sortIndex (x);
			int ab = sortIndex (y);
			if (aa == ab) {
				return x.skinIndex.CompareTo (y.skinIndex); 
			} else {
				return aa - ab;
			}
		});

        //有新英雄则滚动到新英雄那一页
        if (m_bShowNewHero)
        {
            List<SkinItemConfig>.Enumerator it = TabSkinDataList.GetEnumerator();

            // index ends as the 1-based position of the tab's new hero. If the hero is absent,
            // including when its id is 0, index ends as the list length.
            int index = 0;
            while (it.MoveNext())
            {
                index++;
                int nHeroId = heroType == 1 ? m_nNewNormalHeroId : m_nNewSuperHeroId;
                if (it.Current.id == nHeroId )
                {
                    break;
                }
            }

            // Positions 4, 8 and so on are lowered by one so that integer division by 4 gives the
            // zero-based row of four. Example: position 4 gives 3 / 4 = row 0, position 5 gives
            // row 1, and position 8 gives 7 / 4 = row 1.
            index = index % 4 == 0 ? index - 1 : index;

            if (heroType == 1)
            {
                // The integer division happens before the value is stored as a float, so the
                // offset is always a whole number of rows.
                m_fNormalScroviewOffset = index / 4;
            }
            else
            {
                m_fSuperScroviewOffset = index / 4;
            }
        }

        // Guards the one-time pause, so only index 8 lays out the grid and yields. Smaller lists
        // never pause.
        bool bIsFirst = false;

		if (gridNormal && gridSuper)
		{
			for (int i = 0 ; i < TabSkinDataList.Count; i++) 
			{

				// After eight items, the grid is laid out and the coroutine yields, so the first
				// screen shows before the rest are built.
				if (i % 8 == 0 && i != 0 && !bIsFirst)
				{
                    if (heroType == 1 )
                    {
                        refreshGrid(gridNormal);
                    }
                    else
                    {
                        refreshGrid(gridSuper);
                    }

                    // The pause length below depends on the visible tab, not on heroType. It is
                    // half a second when that tab has no scroll offset, and one frame when the
                    // view must jump to a new hero.
                    bIsFirst = true;

                    //新英雄刷新数据等 0.5s
                    if (curSkinTab == 1)
                    {
                        if (m_fNormalScroviewOffset == 0f)
                        {
                            yield return new WaitForSeconds(0.5f);
                        }
                        else
                        {
                            yield return null;
                        }
                    }
                    else
                    {
                        if (m_fSuperScroviewOffset == 0f)
                        {
                            yield return new WaitForSeconds(0.5f);
                        }
                        else
                        {
                            yield return null;
                        }
                    }
				}

				// The list index passed here is encoded in the item's name and sets its
				// alternating background.
				initSkinItem (i, heroType, TabSkinDataList[i]);
			}

			// Adds TabSkinDataList.Count % 4 blank items after the real ones, with indices that
			// continue the list. For example, 10 skins give 2 blank items at indices 10 and 11.
			int iNullCount = TabSkinDataList.Count % 4;
			for (int i = TabSkinDataList.Count; i < TabSkinDataList.Count + iNullCount; i++)		//添加无数据item
			{
				initNullSkinItem (i, heroType);
			}
		}

		// This only empties the local list. The built items do not keep a reference to it.
		TabSkinDataList.Clear ();

		// Final layout and scroll, run once every item of this tab exists.
		if (heroType == 1) {
			refreshGrid (gridNormal);
		} else {
			refreshGrid (gridSuper);
		}
	}

    void FrontNewHeroInList(List<SkinItemConfig> TabSkinDataList)
    {
        List<SkinItemConfig> newUnlocklist = new List<SkinItemConfig>();
        List<SkinItemConfig> newUnLocklist = new List<SkinItemConfig>();
        List<SkinItemConfig> newUnlockSaleList = new List<SkinItemConfig>();

        List<SkinItemConfig>.Enumerator it = TabSkinDataList.GetEnumerator();
        bool isOpen = BuyHeroActivitiesDataManager.Instance.IsOpen;

        while (it.MoveNext())
        {
            if (isOpen && it.Current.buy == 4)      //活动期间 限时英雄
            {
                newUnlockSaleList.Add(it.Current);
            }
            else if (UserDataManager.Instance.mSaleActiveOpen && it.Current.buy == 5)      //活动期间 限时英雄
            {
                newUnlockSaleList.Add(it.Current);
            }
            else if (UserDataManager.Instance.getIsUnlockSkinId(it.Current.id))
            {
                newUnlocklist.Add(it.Current);
            }
            else
            {
                newUnLocklist.Add(it.Current);
            }
        }

        TabSkinDataList.Clear();

        if (isOpen || UserDataManager.Instance.mSaleActiveOpen)
        {
            newUnlockSaleList.Sort((SkinItemConfig x, SkinItemConfig y) =>
            {
                return (x.skinNew.CompareTo(y.skinIndex));
            });
        }
        newUnlocklist.Sort((SkinItemConfig x, SkinItemConfig y) =>
        {
            return (y.skinNew.CompareTo(x.skinNew));
        });
        newUnLocklist.Sort((SkinItemConfig x, SkinItemConfig y) =>
        {
            return (y.skinNew.CompareTo(x.skinNew));
        });

        if (isOpen || UserDataManager.Instance.mSaleActiveOpen)
        {
            it = newUnlockSaleList.GetEnumerator();
            while (it.MoveNext())
            {
                TabSkinDataList.Add(it.Current);
            }
        }

        it = newUnlocklist.GetEnumerator();
        while (it.MoveNext())
        {
            TabSkinDataList.Add(it.Current);
        }

        it = newUnLocklist.GetEnumerator();
        while (it.MoveNext())
        {
            TabSkinDataList.Add(it.Current);
        }

        newUnlocklist.Clear();
        newUnLocklist.Clear();
    }

	/// <summary>
	/// Runs on tab switches. It shows the chosen grid and title, then re-sorts that tab's configs
	/// because unlock state may have changed. It renames the existing items to their new positions
	/// and lays the grid out again. No items are created or destroyed.
	/// </summary>
	private void refreshScrollViewWithType()
	{
		gridNormal.gameObject.SetActive (curSkinTab == 1 ? true : false);
		gridSuper.gameObject.SetActive (curSkinTab == 1 ? false : true);

		UIGrid refreshGd = null;

		titleNormalBg.gameObject.SetActive(curSkinTab == 1);
		titleSuperBg.gameObject.SetActive (!(curSkinTab == 1));

		if (curSkinTab == 1) {
			refreshGd = gridNormal;
			titleLabel.text = LanguageManager.Instance.getLanguageByTID("panel_title_hero");
		} else {
			refreshGd = gridSuper;
			titleLabel.text = LanguageManager.Instance.getLanguageByTID("panel_title_legendhero");
		}

		// Rebuilt on every switch because sortIndex depends on the current unlock state.
		curTabSkinDataList.Clear ();
		foreach (SkinItemConfig item in skinListCoinfigData) {
			if (item.skinType == curSkinTab) {
				curTabSkinDataList.Add (item);
			}
		}

		curTabSkinDataList.Sort (delegate(SkinItemConfig x, SkinItemConfig y) {
			int aa = sortIndex (x);
			int ab = sortIndex (y);
			if (aa == ab) {
				return x.skinIndex.CompareTo (y.skinIndex); 
			} else {
				return aa - ab;
			}
		});
		if (refreshGd)
		{
			// For each sorted config, the matching child is renamed with its new index, so the
			// name order follows the new sort.
			for (int i = 0; i < curTabSkinDataList.Count; i++) 
			{
				resetGridItemInfo (i,refreshGd.transform);
			}
		}
		refreshGrid (refreshGd);
	}

	/// <summary>
	/// Returns the scroll view to its start, repositions the grid, then scrolls by whole rows
	/// toward the new hero of the visible tab.
	/// </summary>
	private void refreshGrid(UIGrid grid)
	{
		UIScrollView gridScroll = grid.transform.parent.GetComponent<UIScrollView> ();
		gridScroll.ResetPosition ();
		// A vertical drag amount of 0 puts the view at its starting edge before the row offset is
		// added.
		gridScroll.SetDragAmount (1, 0, true);

		grid.repositionNow = true;
		grid.Reposition();

        //有新英雄则滚动到新英雄那一页
        float curPageOffset = curSkinTab == 1 ? m_fNormalScroviewOffset : m_fSuperScroviewOffset;

        // The offset comes from curSkinTab, not from the grid passed in. The scroll view moves up
        // by offset * 420 and the clip offset moves down by the same amount, so the clip window
        // stays put while the content scrolls. Example: offset 2 moves 840 units.
        UIPanel panel = gridScroll.GetComponent<UIPanel>();
        Vector2 panelOffset = panel.clipOffset;

        Vector3 scollOffset = gridScroll.transform.localPosition;
        gridScroll.transform.localPosition = new Vector3(scollOffset.x, scollOffset.y + curPageOffset * 420f, scollOffset.z);

		gridScroll.GetComponent<UIPanel> ().clipOffset = new Vector2 (panelOffset.x, panelOffset.y- curPageOffset * 420f);
	}

	/// <summary>
	/// Searches every child of the grid for the item whose decoded id matches
	/// curTabSkinDataList[listIndex]. Blank fillers decode to 0 and are left alone unless a config
	/// uses id 0. The match is reset to its front face at scale 1 with its name label at x -25,
	/// then renamed with listIndex. For example, index 2 and id 152 give 1002000152.
	/// </summary>
	private void resetGridItemInfo(int listIndex,Transform gridTrans)
	{
		SkinItemConfig itemConfig = curTabSkinDataList [listIndex];
		for (int j = 0, tcount = gridTrans.childCount; j < tcount; ++j)
		{
			Transform g = gridTrans.GetChild(j);
			int tempId = 0;
			// TryParse leaves 0 when the name is not a number.
			int.TryParse (g.name, out tempId);
			tempId = tempId % initIndexSort;
			if (tempId == itemConfig.id) {
				g.FindChild ("front").gameObject.SetActive (true);
				g.FindChild ("back").gameObject.SetActive (false);

				//重置英雄name
				Transform heroName = g.FindChild("name");
				heroName.localPosition = new Vector3 (-25, heroName.localPosition.y, heroName.localPosition.z);
				g.localScale = new Vector3 (1, 1, 1);

				g.name = (initValueSort + listIndex * initIndexSort + itemConfig.id).ToString (); //DO NOT SORT
			}
		}
	}

    /// <summary>
    /// Wired to each item's first-pay button. Without a network it shows a tip and stops. Otherwise
    /// it shows the loading overlay and requests first-charge data. On a successful reply with code
    /// 0 it closes this panel and opens the first-charge UI, filled with the reply and told that
    /// this panel is its origin.
    /// </summary>
    void onClickFirstChargeBtn(GameObject obj)
    {
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_HERO_FIRSTPAY_ICON);
        if (!DeviceHelper.isNetworkReady())
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("server_tips_signal_weak"), new Vector3(0, (float)Screen.height / 10 * 2, 0));
            return;
        }

        UIManager.showLoading(true);

        FirstChargeRewardUpLoadData data = new FirstChargeRewardUpLoadData();
        data.userId = UserDataManager.Instance.UserId;
        // The report reads the request time and URL registered under the reply key before
        // RemoveRegisterHttpTime drops them, so this order must stay.
        NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_FirstCharge, data, (netData) =>
        {
            // 统计网络请求
            ReportServer.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_FirstCharge, netData._errorCode, NetManager.Instance.httpRequestTime[netData._key], NetManager.Instance.m_dicHttpUrls[netData._key]);
            NetManager.Instance.RemoveRegisterHttpTime(netData._key);

            // The loading overlay is hidden on every reply. A failed request or a non-zero code
            // leaves this panel open.
            UIManager.showLoading(false);
            if (netData._isSuccess)
            {
                FirstChargeRewardRecvContent recvData = JsonMapper.ToObject<FirstChargeRewardRecvContent>(netData._data);
                if (recvData.code == 0)
                {
                    // 弹出界面
                    UIManager.PopUI();
                    if (m_nNewSuperHeroId != 0)
                    {
                        NativeDataManager.Instance.showNewSkinTabOver(m_nNewSuperHeroId);
                    }
                    // 显示主界面钻石和金币
                    StartUIShow();

                    UIClass shopUI = UIManager.CreateUI(UIType.UI_FirstCharge);
                    if (shopUI != null && shopUI.obj != null)
                    {
                        UIFirstChargePanel myFirstChargePanel = shopUI.obj.GetComponent<UIFirstChargePanel>();
                        if (myFirstChargePanel != null)
                        {
                            myFirstChargePanel.setDataToPanel(recvData.data);
                            myFirstChargePanel.setFromeUIType(UIType.UI_ChooseSkinPanel);
                        }
                    }
                }
            }
        });
    }

    /// <summary>
    /// Shared by the select, ok and event buttons. The clicked object sits two levels below the
    /// item, whose name decodes to the config. A skin is selected at once if it is unlocked, or if
    /// it is a gold skin (buy 1) while the new-player card is open and not expired. Otherwise buy 1
    /// sends a gold unlock request, buy 2 sends a diamond request, and buy 4 opens the buy-hero
    /// activity. An active sale closes this panel and opens UI_ChristmasPanel.
    /// </summary>
    public void selectSkinItemButtonCallback(GameObject obj)
    {
        AudioManager.Instance.playButton();

		GameObject itemObj = obj.transform.parent.parent.gameObject;
        SkinItemConfig config = getSkinItemConfigByName(itemObj.name);
        if (config == null ||itemObj == null)
        {
            return;
        }

        if (UserDataManager.Instance.getIsUnlockSkinId(config.id) || (UserDataManager.Instance.GetNewCardIsOpen() && config.buy == 1 && !UserDataManager.Instance.NewPlayerCardIsOverTime()))
        {
            if (currentSkinObj != null)
            {
                setSkinItemIsSelect(currentSkinObj, false);
            }

			setSkinItemIsSelect (itemObj ,true);
        }
        else
        {
            if (config.buy == 1)
            {
				// touchSkinObj records the item so that the response callback can decode and
				// select it.
				CommonHttpManager.Instance.unlockGoldSkinRequest(config.id, config.skinPrice, goldSkinResponce);
                touchSkinObj = itemObj;
            }
            else if (config.buy == 2)
            {
				CommonHttpManager.Instance.unlockDiamondSkinRequest(config.id, config.skinPrice, diamondSkinResponce);
				touchSkinObj = itemObj;
            }
            else if (config.buy == 4)
            {
                BuyHeroActivitiesDataManager.Instance.IsInitiative = true;
                UIManager.CreateUI(UIType.UI_BuyHeroActivities);
            }
            else if (UserDataManager.Instance.mSaleActiveOpen)
            {
                if (UIManager.GetUI(UIType.UI_ChooseSkinPanel) != null)
                {
                    UIManager.PopUI(UIType.UI_ChooseSkinPanel);  
                }
				UIManager.CreateUI(UIType.UI_ChristmasPanel);
            }
            else if (config.buy == 10)
            {
                if (GzDebug.TEST_NEW_HERO_LOGIC_1220_TEST)  //检测试用卡英雄逻辑
                {
                    Debug.LogError("20181220 圣诞版测试新英雄功能");
                    if (currentSkinObj != null)
                    {
                        setSkinItemIsSelect(currentSkinObj, false);
                    }

                    setSkinItemIsSelect(itemObj, true);
                }
            }
        }
		// When both debug flags are set, the item is selected whatever the branches above did.
		if (GzDebug.TEST_NEW_HERO_LOGIC_1220 && GzDebug.TEST_CAN_USE_ALL_HERO)
		{
			if (currentSkinObj != null)
			{
				setSkinItemIsSelect(currentSkinObj, false);
			}

			setSkinItemIsSelect(itemObj, true);
		}
    }

    /// <summary>
    /// Runs when the gold unlock request returns, and refreshes the coin label in every case. On
    /// success, the skin is marked new in HeroSkinManager and the selection moves from
    /// currentSkinObj to touchSkinObj. Error -1 opens the buy board of type 0, and any other error
    /// shows the weak-signal tip.
    /// </summary>
    public void goldSkinResponce(bool bSuccess, int errorCode)
    {
        goldLabel.text = UserDataManager.Instance.CoinNum.ToString();

        if (bSuccess)
        {
			SkinItemConfig config = getSkinItemConfigByName (touchSkinObj.name);
			HeroSkinManager.Instance.SetHeroSkinNew (config.id);

            if (currentSkinObj != null)
            {
                setSkinItemIsSelect(currentSkinObj, false);
            }

            if (touchSkinObj != null)
            {
                setSkinItemIsSelect(touchSkinObj, true);
            }
        }
        else
        {
            if (errorCode == -1)
            {
                showBuyBoard(0);
            }
            else
            {
			TipsManager.Instance.showTipOnce (LanguageManager.Instance.getLanguageByTID ("server_tips_signal_weak"), new Vector3 (0f, (float)Screen.height / 10 * 2f, 0f));
            }
        }
    }

    /// <summary>
    /// Diamond counterpart of goldSkinResponce. On error -1 it opens the buy board of type 1 and
    /// also sets NativeDataManager's purchase-not-enough flag.
    /// </summary>
    public void diamondSkinResponce(bool bSuccess, int errorCode)
    {
        diamondLabel.text = UserDataManager.Instance.DiamondNum.ToString();

        if (bSuccess)
        {
			SkinItemConfig config = getSkinItemConfigByName (touchSkinObj.name);
			HeroSkinManager.Instance.SetHeroSkinNew (config.id);

            if (currentSkinObj != null)
            {
                setSkinItemIsSelect(currentSkinObj, false);
            }

            if (touchSkinObj != null)
            {
                setSkinItemIsSelect(touchSkinObj, true);
            }
        }
        else
        {
            if (errorCode == -1)
            {
                showBuyBoard(1);
                NativeDataManager.Instance.SetPurchaseNotEnough(true);
            }
            else
            {
                TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("server_tips_signal_weak"), new Vector3(0f, (float)Screen.height / 10 * 2f, 0f));
            }
        }
    }

    /// <summary>
    /// Opens the tips dialog. Type 0 uses tips 5 with only Button_ZJBuy visible among the toggled
    /// buttons. Any other type uses tips 6 with Button_FreeVido and Button_RtBy shown. In both
    /// cases button 1 opens UI_DiamondStore, and for type 0 the store is switched to the gold coin
    /// store through SetStoreType.
    /// </summary>
    private void showBuyBoard(int type)
    {
        UIClass ui = UIManager.CreateUI(UIType.UI_TeamSelectTips);
        TeamTipsSelected obj = ui.obj.GetComponent<TeamTipsSelected>();
        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_STORE_ByStore , 4);

        //是否显示弹板
        int tipsType = 5;
        UIType storeType = UIType.UI_GlodCoinStore;

        if (type == 0)
        {
            tipsType = 5;
            storeType = UIType.UI_DiamondStore;
        }
        else
        {
            tipsType = 6;
            storeType = UIType.UI_DiamondStore;
        }

        //显示弹板
        if (tipsType == 5)
        {
            obj.Button_ok.gameObject.SetActive(false);
            obj.Button_ZJBuy.gameObject.SetActive(true);
            obj.Button_Cancel.gameObject.SetActive(false);
            obj.Button_FreeVido.gameObject.SetActive(false);
            obj.Button_Confirm.gameObject.SetActive(false);
        }

        if (tipsType == 6)
        {
            obj.Button_FreeVido.gameObject.SetActive(true);
            obj.Button_RtBy.gameObject.SetActive(true);
            obj.Button_ok.gameObject.SetActive(false);
        }

        if (obj)
        {
            obj.setTips(tipsType);

            // The lambda captures type and storeType, but curSkinTab is read when the button is
            // pressed, so the store returns to whichever tab is active at that moment.
            obj.setButtonCallback((mode, button) =>
            {
                if (button == 1)
                {
                    UIManager.PopUI();
                    UIClass ui1 = UIManager.CreateUI(storeType);
                    StorePanelManager storePanel = ui1.obj.GetComponent<StorePanelManager>();

                    if (type == 0)
                    {
                        storePanel.SetStoreType(UIType.UI_GlodCoinStore);
                    }

                    if (storePanel)
                    {
                        storePanel.SetFromType(UIType.UI_ChooseSkinPanel, curSkinTab);
                    }
                }
            });
        }
    }

    /// <summary>
    /// Raises the skin-shop red-dot refresh, pops the top UI and refreshes the start screen's
    /// currency. It then reopens fromUI if one is set, or otherwise raises the egg-button refresh
    /// event.
    /// </summary>
    public void ButtonClose(GameObject obj)
	{
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshSkinShopRedDot);
        UIManager.PopUI ();

		StartUIShow ();

        if (fromUI != UIType.UI_Null)
        {
            UIManager.CreateUI(fromUI);
        }
        else
        {
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventActivityEggBtnRefresh);
        }
    }

    /// <summary>
    /// Decodes a skin id from an item name as name % initIndexSort, so 1003000152 gives 152, then
    /// searches the full config list linearly. Returns null for a name that does not parse or an id
    /// with no config. Blank fillers decode to 0.
    /// </summary>
    private SkinItemConfig getSkinItemConfigByName(string name)
    {
        int iSkinId = 0;
        int.TryParse(name, out iSkinId);
        iSkinId = iSkinId % initIndexSort;
        for (int i = 0; i < skinListCoinfigData.Count; i++)
        {
            SkinItemConfig item = skinListCoinfigData[i];
            if (iSkinId == item.id)
            {
                return item;
            }
        }

        return null;
    }

	/*
	 * 初始化skinItem
	 * listIndex：index 必须设置
	 * heroType：英雄类型
	 * */
	private void initSkinItem( int listIndex, int heroType, SkinItemConfig itemConfig)
    {
		UIGrid scrollGrid = null;

        if (heroType == 1)
        {
            scrollGrid = gridNormal;
        }
        else
        {
            scrollGrid = gridSuper;
        }

        SkinItemConfig config = itemConfig;
        // Instantiates the item prefab as a child of the tab's grid. The prefab is loaded through
        // Resources.Load on every call.
        GameObject skinItem = NGUITools.AddChild(scrollGrid.gameObject, Resources.Load("prefab/Skins/item_skin") as GameObject);

        // The name encodes listIndex and id in the scheme described at initValueSort. Grid
        // ordering, resetGridItemInfo and getSkinItemConfigByName all depend on it.
        skinItem.gameObject.name = (initValueSort + listIndex * initIndexSort + config.id).ToString(); //DO NOT SORT

        if (itemConfig == null || skinItem == null || _skinItemDic == null)
            Debug.LogError("itemconfig == null");

        // int.Parse throws if skinId is not numeric, and Add throws if two configs share a skinId.
        _skinItemDic.Add(int.Parse(itemConfig.skinId), skinItem);

        Transform skinFront = skinItem.transform.FindChild("front");
    
        UILabel skinNameLabel = skinItem.transform.FindChild("name").gameObject.GetComponent<UILabel>();
        UISprite skinSprite = skinFront.FindChild("herosprite").gameObject.GetComponent<UISprite>();
        UILabel skinHpLabel = skinFront.FindChild("hps").GetComponent<UILabel>();

        Transform skillSprite = skinFront.FindChild("skills");

        Transform skinChooseGold = skinFront.FindChild("choose_gold");
        Transform skinChooseDiamond = skinFront.FindChild("choose_diamond");
        Transform skinChooseOk = skinFront.FindChild("choose_ok");
        Transform skinChooseSelect = skinFront.FindChild("choose_select");
        Transform firstPayTran = skinFront.FindChild("choose_firstpay");

        UILabel ildbuttonpay = firstPayTran.transform.FindChild("button_pay").gameObject.GetComponent<UILabel>();
        UILabel skinGoldLabel = skinChooseGold.FindChild("coinIcon").gameObject.transform.FindChild("coinNum").GetComponent<UILabel>();
        UILabel skinDiamondLabel = skinChooseDiamond.FindChild("coinIcon").gameObject.transform.FindChild("coinNum").GetComponent<UILabel>();
        UILabel lblSelect = skinChooseSelect.FindChild("button_select").GetComponent<UILabel>();

        UILabel skinDescriptionLabel = skinFront.FindChild("des").gameObject.GetComponent<UILabel>();
        Transform heroNewTxt = skinFront.FindChild("redot");

        GameObject bg1 = skinItem.transform.FindChild("bg14").gameObject;
        GameObject bg2 = skinItem.transform.FindChild("bg24").gameObject;
        GameObject bg11 = skinItem.transform.FindChild("bg11").gameObject;
        GameObject bg12 = skinItem.transform.FindChild("bg12").gameObject;
        GameObject bg13 = skinItem.transform.FindChild("bg13").gameObject;
        GameObject heroBg1 = skinFront.FindChild("herosprite_bg").gameObject;
        GameObject bg21 = skinItem.transform.FindChild("bg21").gameObject;
        GameObject bg22 = skinItem.transform.FindChild("bg22").gameObject;
        GameObject bg23 = skinItem.transform.FindChild("bg23").gameObject;
        GameObject heroBg2 = skinFront.FindChild("herosprite_bg2").gameObject;

        GameObject freeObj = skinFront.FindChild("freeSp").gameObject;

        GameObject toGetPiceBtn = skinFront.Find("toGetPieceBtn").gameObject;
        UILabel toGetPiceLabel = toGetPiceBtn.transform.Find("Label").GetComponent<UILabel>();
        toGetPiceLabel.text = LanguageManager.Instance.getLanguageByTID("to_get_piece");
        // Get-piece button target: id 206 goes to OnNianShouClick, 209 goes to
        // OnDoubleDenierClick, and any other id goes to the egg activity.
        if (config.id == 206)
        {
            UIEventListener.Get(toGetPiceBtn).onClick = this.OnNianShouClick;
        }
        else if (config.id == 209)
        {
            UIEventListener.Get(toGetPiceBtn).onClick = this.OnDoubleDenierClick;
        }
        else
        {
            UIEventListener.Get(toGetPiceBtn).onClick = this.OpenEggActivityPanelLogic;
        }

        GameObject toGetHeroBtn = skinFront.Find("toGetHeroBtn").gameObject;
        UILabel toGetHeroT = toGetHeroBtn.transform.Find("Label").GetComponent<UILabel>();
        toGetHeroT.text = LanguageManager.Instance.getLanguageByTID("to_get_activity_hero");
        UIEventListener.Get(toGetHeroBtn).onClick = this.OpenEggActivityPanelLogic;

        GameObject composite = skinFront.Find("compositeBtn").gameObject;
        UILabel compositeT = composite.transform.Find("Label").GetComponent<UILabel>();
        compositeT.text = LanguageManager.Instance.getLanguageByTID("composite");
        UIEventListener.Get(composite).onClick = this.OnCompositeBtn;

        GameObject toGetScore = skinFront.Find("toGetScore").gameObject;
        UIEventListener.Get(toGetScore).onClick = this.OnDoubleDenierClick;
        UILabel toGetScore1 = toGetScore.transform.Find("Label").GetComponent<UILabel>();
        toGetScore1.text = LanguageManager.Instance.getLanguageByTID("activity_change");

        // This button gets a click handler further down only for buy 9.
        GameObject btnJumpToGet = skinFront.Find("jumpToGetbtn").gameObject;
        //恢复新皮肤刷新红点
        if (config.skinNew == 1)
        {
            // The new tag shows only while a skin flagged new is still locked.
            heroNewTxt.FindChild("lebel").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("hero_panel_tag_new");
            heroNewTxt.gameObject.SetActive(!UserDataManager.Instance.getIsUnlockSkinId(config.id));
        }
        else
        {
            heroNewTxt.gameObject.SetActive(false);
        }

        skinNameLabel.text = LanguageManager.Instance.getLanguageByTID(string.Format("skin_name_{0}", config.id));
        // Keys are built from ids. For example, id 152 reads skin_name_152 and skin_des_152, while
        // the picture uses skinId in char_<skinId>.
        skinSprite.spriteName = string.Format("char_{0}", config.skinId);
        SetSpriteSizeByType(config.spriteType , skinSprite);
        // Both price labels show skinPrice. setSkinItemIsSelect later decides from buy which of
        // the two buttons is visible.
        skinGoldLabel.text = config.skinPrice.ToString();
        skinDiamondLabel.text = config.skinPrice.ToString();
        lblSelect.text = LanguageManager.Instance.getLanguageByTID("button_select");
        skinDescriptionLabel.text = LanguageManager.Instance.getLanguageByTID(string.Format("skin_des_{0}", config.id));

        if (ildbuttonpay != null)
        {
            ildbuttonpay.text = LanguageManager.Instance.getLanguageByTID("hero_panel_firstpay");
        }

        // Select and ok go straight to selection. Gold and diamond first ask for confirmation in
        // OnPurchaseButtonClick.
        UIEventListener.Get(skinChooseOk.gameObject).onClick = selectSkinItemButtonCallback;
        UIEventListener.Get(skinChooseSelect.gameObject).onClick = selectSkinItemButtonCallback;
        UIEventListener.Get(skinChooseGold.gameObject).onClick = OnPurchaseButtonClick;
        UIEventListener.Get(skinChooseDiamond.gameObject).onClick = OnPurchaseButtonClick;
        UIEventListener.Get(firstPayTran.gameObject).onClick = onClickFirstChargeBtn;
        skinHpLabel.text = config.hp.ToString();

        int skillNum = 0;
        if (skillConfigItem != null)
        {
            // skillIds is split on ';' and empty entries are skipped, so a trailing ';' is
            // harmless, but a non-numeric entry makes int.Parse throw. The n-th listed skill fills
            // skillicon n and info n on the back. The first slot shows the weapon icon instead
            // when the config has one. An id missing from the skill table still uses up a slot but
            // leaves it as it is in the prefab.
            string[] skillArr = config.skillIds.Split(';');
            if (skillSprite)
            {
                int i = 0;
                foreach (string tempId in skillArr)
                {
					if (tempId == string.Empty) {
						continue;
					}
                    skillNum++;

                    if (skillConfigItem.ContainsKey(int.Parse(tempId)))
                    {
                        SkillData data = skillConfigItem[int.Parse(tempId)];
                        Transform skillIcon = skillSprite.FindChild("skillicon" + (i + 1));
                        Transform infoBack = skinItem.transform.FindChild("back");
                        Transform infoSkill = infoBack.FindChild("info" + (i + 1));
                        infoSkill.gameObject.SetActive(true);

                        Transform infoName = infoSkill.FindChild("name");
                        skillIcon.gameObject.name = (i + 1).ToString();
                        if (i == 0 && config.hasWiQiIcon())
                        {
                            skillIcon.GetComponent<UIButton>().normalSprite = config.wuqi_icon;
                            skillIcon.GetComponent<UISprite>().spriteName = config.wuqi_icon;
                            infoName.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("weapon_content_title_"+ config.wuqi_icon);
                            infoSkill.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("weapon_content_des_" + config.wuqi_icon);
                        }
                        else
                        {
                            skillIcon.GetComponent<UIButton>().normalSprite = data.icon;
                            skillIcon.GetComponent<UISprite>().spriteName = data.icon;
                            infoName.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("skill_content_title_" + data.ContentID);
                            infoSkill.GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("skill_content_des_" + data.ContentID);
                        }
                    }

                    i++;
                }

				// Destroys unused icon slots from the top down. With two skills, i is 2 and
				// skillicon3 is removed. With three or more skills, nothing is removed.
				for (int rmId = 0; rmId < 3 - i; rmId++) {
					Transform haltId = skillSprite.FindChild ("skillicon" + (3 - rmId));
					NGUITools.Destroy (haltId.gameObject);
				}
            }
        }

        bool isCurrentSkin = config.id == UserDataManager.Instance.getSkinId() ? true : false;

        // Even list indices get the first background variant and odd ones the second, which
        // alternates the look from item to item. For example, index 0 shows bg11 on the normal tab
        // and bg21 on the super tab.
        bool isDouble = false;
        if (listIndex % 2 == 0)
        {
            isDouble = true;
        }

        bg1.SetActive(heroType == 1 ? true : false);
        bg11.SetActive(heroType == 1 ?
            (isDouble ? true : false)
            : false);
        bg12.SetActive(heroType == 1 ?
            (isDouble ? false : true)
            : false);
        bg13.SetActive(false);
        heroBg1.SetActive(heroType == 1 ? isCurrentSkin : false);

        bg2.SetActive(heroType == 1 ?
            false : true);
        bg21.SetActive(heroType == 1 ?
            false : (isDouble ? true : false));
        bg22.SetActive(heroType == 1 ?
            false : (isDouble ? false : true));
        bg23.SetActive(heroType == 1 ?
            false : true);
        heroBg2.SetActive(heroType == 1 ?
            false : (isCurrentSkin ? true : false));

        // While the hero is not owned, buy picks the acquire button: 8 shows toGetScore, 7 shows
        // toGetHeroBtn, and 9 or more shows btnJumpToGet. Only buy 9 gives btnJumpToGet a handler
        // and a title.
        toGetScore.SetActive(config.buy == 8 && !HeroSkinManager.Instance.isHasHero(config.id));
        toGetHeroBtn.SetActive(config.buy == 7 && !HeroSkinManager.Instance.isHasHero(config.id));
        btnJumpToGet.SetActive(config.buy >= 9 && !HeroSkinManager.Instance.isHasHero(config.id));
        if (btnJumpToGet.activeSelf && config.buy == 9)
        {
            UIEventListener.Get(btnJumpToGet).onClick = this.OpenQualifyRewardPanel;
            btnJumpToGet.transform.Find("Label").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("qualify_reward_process_title");
        }

        //碎片英雄
        if (config.buy == 6 && !HeroSkinManager.Instance.isHasHero(config.id))
        {
            // For piece heroes (buy 6) that are not owned yet, the get-piece button shows while
            // the owned piece count is below pieceNum, and the composite button shows otherwise.
            // Example: with pieceNum 30, owning 12 shows get-piece and owning 30 shows composite.
            // A missing piece config hides both buttons and logs an error. A missing prop counts
            // as 0 owned.
            SkinHeroPieceDicItem pieceItem = SkinHeroPieceDicManager.Instance.GetSkinHeroPieceDicItem(config.id);
            int pieceId = 0;
            if (pieceItem != null)
            {
                pieceId = pieceItem.pieceId;
            }
            else
            {
                Debug.LogError("shpdi == null" + config.id + "请检查 skin_piece_config 表是否存在");
            }

            PropVarDataItem propItem = PropVarDataManger.Instance.GetPropVarDataItemOfPropId(pieceId);
            int pieceCount = 0;
            if (propItem != null)
            {
                pieceCount = propItem.propNum;
            }
            else
            {
                pieceCount = 0;
            }

            if (pieceItem == null)
            {
                toGetPiceBtn.SetActive(false);
                composite.SetActive(false);
                Debug.LogError("数据不存在 保证能执行");
            }
            else if (pieceCount < pieceItem.pieceNum)
            {
                toGetPiceBtn.SetActive(true);
            }
            else
            {
                composite.SetActive(true);
            }

            // Once the NianShou activity has ended for good, id 206 loses its get-piece button. If
            // pieces are still short, the description shows the
            // login_activity_obtain_desc_nianshou text instead.
            if (NianShouDataManager.Instance.isAbsoluteEnd() && config.id == 206)
            {
                toGetPiceBtn.SetActive(false);
                if (pieceItem != null && pieceCount < pieceItem.pieceNum)
                {
                    UILabel des = skinFront.FindChild("des").GetComponent<UILabel>();
                    des.text = LanguageManager.Instance.getLanguageByTID("login_activity_obtain_desc_nianshou");
                    des.gameObject.SetActive(true);
                }
            }

            // Id 205 does the same when activity key 3 has neither its activity nor its exchange
            // open.
            if (config.id == 205)
            {
                AllActivityVarItem activityItem = AllActivityVarSystem.Instance.GetAllActivityVarItemOfKey(3);
                if (!activityItem.IsActivityOpen() && !activityItem.IsExchangeIsOpen())
                {
                    toGetPiceBtn.SetActive(false);
                    if (pieceItem != null && pieceCount < pieceItem.pieceNum)
                    {
                        UILabel des = skinFront.FindChild("des").GetComponent<UILabel>();
                        des.text = LanguageManager.Instance.getLanguageByTID("login_activity_obtain_desc_19nyear");
                        des.gameObject.SetActive(true);
                    }
                }
            }
        }

        // These five ids take the special colours from HeroSkinManager and swap the info block for
        // info_christmas.
        if (config.id == 203 || config.id == 204 || config.id == 207 || config.id == 208 || config.id == 209)
        {
            bg11.GetComponent<UISprite>().color = HeroSkinManager.Instance.specialSurfaceColor;
            bg11.transform.Find("bluetitle").GetComponent<UISprite>().color = HeroSkinManager.Instance.specialNameBgColor;
            bg12.GetComponent<UISprite>().color = HeroSkinManager.Instance.specialSurfaceColor;
            bg12.transform.Find("bluetitle").GetComponent<UISprite>().color = HeroSkinManager.Instance.specialNameBgColor;
            bg13.GetComponent<UISprite>().color = HeroSkinManager.Instance.specialSurfaceColor;
            bg13.transform.Find("bluetitle").GetComponent<UISprite>().color = HeroSkinManager.Instance.specialNameBgColor;
            bg1.GetComponent<UISprite>().color = HeroSkinManager.Instance.specialBgColor;
            skinFront.FindChild("info").gameObject.SetActive(false);
            skinFront.FindChild("info_christmas").gameObject.SetActive(true);
        }

        // Event heroes get their own backgrounds and info block, and are selectable only once
        // unlocked. While locked, the select button is hidden. For id 153, either a purchase entry
        // or an explanation text is shown, depending on whether the buy-hero activity is open.
        if ((config.buy == 4 && config.id == 153) || config.id == 206 || config.id == 205)    //活动2
        {
            skinFront.FindChild("info").gameObject.SetActive(false);
            skinFront.FindChild("info_christmas").gameObject.SetActive(true);
            skinItem.transform.FindChild("bg_SpringFestival").gameObject.SetActive(true);
            skinItem.transform.FindChild("bg_SpringFestival_f").gameObject.SetActive(true);

            skinItem.transform.FindChild("front/choose_christmas/button_pay").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("christmas_hero_tid_2");
            if (UserDataManager.Instance.getIsUnlockSkinId(config.id))
            {
                skinChooseSelect.gameObject.SetActive(true);
            }
            else
            {
                skinChooseSelect.gameObject.SetActive(false);
                if (config.id == 153)
                {
                    if (BuyHeroActivitiesDataManager.Instance.IsOpen)
                    {
                        GameObject choosehero = skinFront.FindChild("choose_christmas").gameObject;
                        choosehero.SetActive(true);
                        UIEventListener.Get(choosehero).onClick = selectSkinItemButtonCallback;
                        UILabel des = skinFront.FindChild("des").GetComponent<UILabel>();
                        des.gameObject.SetActive(true);
                        des.text = LanguageManager.Instance.getLanguageByTID("christmas_hero_tid_2");
                    }
                    else
                    {
                        UILabel des = skinFront.FindChild("des").GetComponent<UILabel>();
                        des.gameObject.SetActive(true);
                        des.text = LanguageManager.Instance.getLanguageByTID("login_activity_obtain_desc_nyear");
                    }
                }
            }
        }
        else if (config.buy == 5 && config.id == 154)
        {
            // Id 154 with buy 5 follows the same pattern, using the sale activity and the
            // Valentine backgrounds.
            skinFront.FindChild("info").gameObject.SetActive(false);
            skinItem.transform.FindChild("bg_Valentine_f").gameObject.SetActive(true);
            skinItem.transform.FindChild("front/choose_christmas/button_pay").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("login_activity_obtain_button");
            skinItem.transform.FindChild("bg_Valentine").gameObject.SetActive(true);
            skinFront.FindChild("info_christmas").gameObject.SetActive(true);
            skinFront.FindChild("des").gameObject.SetActive(false);
            if (UserDataManager.Instance.getIsUnlockSkinId(config.id))
            {
                skinChooseSelect.gameObject.SetActive(true);
            }
            else
            {
                skinChooseSelect.gameObject.SetActive(false);
                if (UserDataManager.Instance.mSaleActiveOpen)
                {
                    GameObject choosehero = skinFront.FindChild("choose_christmas").gameObject;
                    choosehero.SetActive(true);
                    UIEventListener.Get(choosehero).onClick = selectSkinItemButtonCallback;
                    UILabel des = skinFront.FindChild("des").GetComponent<UILabel>();
                    des.gameObject.SetActive(true);
                    des.text = LanguageManager.Instance.getLanguageByTID("christmas_hero_tid_2");
                }
                else
                {
                    UILabel des = skinFront.FindChild("des").GetComponent<UILabel>();
                    des.gameObject.SetActive(true);
                    des.text = LanguageManager.Instance.getLanguageByTID("login_activity_obtain_desc_valentine");
                }
            }
        }
		else if (config.id == 152 || config.id == 151 || config.id == 201)
		{
			// Ids 151, 152 and 201 while locked: the description is hidden while the double-egg
			// activity is open. Otherwise it shows the obtain text and all four acquire buttons
			// are hidden.
			skinFront.FindChild("info").gameObject.SetActive(false);
			skinItem.transform.FindChild("bg_christmas").gameObject.SetActive(true);
			skinItem.transform.FindChild("front/choose_christmas/button_pay").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("christmas_hero_tid_2");
			skinItem.transform.FindChild("bg_christmas_f").gameObject.SetActive(true);
			skinFront.FindChild("info_christmas").gameObject.SetActive(true);

			if (UserDataManager.Instance.getIsUnlockSkinId(config.id))
			{
				skinChooseSelect.gameObject.SetActive(true);
			}
			else
			{
				skinChooseSelect.gameObject.SetActive(false);
				if (BoxEggActivityVarSystem.Instance.IsDoubleEggOpen ()) {
					UILabel des = skinFront.FindChild ("des").GetComponent<UILabel> ();
					des.gameObject.SetActive(false);
				} else {
					UILabel des = skinFront.FindChild ("des").GetComponent<UILabel> ();
					des.gameObject.SetActive (true);
					des.text = LanguageManager.Instance.getLanguageByTID ("login_activity_obtain_desc");
					toGetHeroBtn.SetActive(false);
					toGetPiceBtn.SetActive(false);
					toGetScore.SetActive(false);
					btnJumpToGet.SetActive(false);
				}
			}
		}
        // Runs in addition to the branch above for id 151 with buy 4. choose_christmas stays
        // hidden in both outcomes, and the description text is the same either way.
        if (config.buy == 4 && config.id == 151)
        {
            skinFront.FindChild("info").gameObject.SetActive(false);
            skinItem.transform.FindChild("bg_christmas").gameObject.SetActive(true);
            skinItem.transform.FindChild("bg_christmas_f").gameObject.SetActive(true);
            skinFront.FindChild("info_christmas").gameObject.SetActive(true);

            skinItem.transform.FindChild("front/choose_christmas/button_pay").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("christmas_hero_tid_2");
            if (UserDataManager.Instance.getIsUnlockSkinId(config.id))
            {
                skinChooseSelect.gameObject.SetActive(true);
            }
            else
            {
                skinChooseSelect.gameObject.SetActive(false);
                if (BuyHeroActivitiesDataManager.Instance.IsOpen)
                {
                    GameObject choosehero = skinFront.FindChild("choose_christmas").gameObject;
                    choosehero.SetActive(false);
                    UIEventListener.Get(choosehero).onClick = selectSkinItemButtonCallback;
                    UILabel des = skinFront.FindChild("des").GetComponent<UILabel>();
                    des.gameObject.SetActive(true);
                    des.text = LanguageManager.Instance.getLanguageByTID("login_activity_obtain_desc");
                }
                else
                {
                    UILabel des = skinFront.FindChild("des").GetComponent<UILabel>();
                    des.gameObject.SetActive(true);
                    des.text = LanguageManager.Instance.getLanguageByTID("login_activity_obtain_desc");
                }
            }
        }        

		// Must run after the buttons above are set up, because for a selected item it hides the
		// acquire buttons and resets the price and select buttons.
		setSkinItemIsSelect(skinItem,isCurrentSkin);
        
        // While the new-player card is open and not expired, gold skins (buy 1) show the select
        // button instead of the gold price. The free marker appears for those not yet unlocked.
        if (UserDataManager.Instance.GetNewCardIsOpen() && !UserDataManager.Instance.NewPlayerCardIsOverTime() && config.buy == 1)
        {
            if (isCurrentSkin)    //   当前使用皮肤
            {
                skinChooseGold.gameObject.SetActive(false);
            }
            else
            {
                skinChooseGold.gameObject.SetActive(false);
                skinChooseSelect.gameObject.SetActive(true);
            }

            if (!UserDataManager.Instance.getIsUnlockSkinIdNeedLogic(config.id))
            {
                freeObj.gameObject.SetActive(UserDataManager.Instance.GetNewCardIsOpen());
            }
        }


        //测试试用卡英雄
        if (GzDebug.TEST_NEW_HERO_LOGIC_1220_TEST)
        {
            // The debug flag makes buy 10 skins, or every skin when TEST_CAN_USE_ALL_HERO is set,
            // show the select button.
            if (config.buy == 10 || GzDebug.TEST_CAN_USE_ALL_HERO)
            {
                skinChooseSelect.gameObject.SetActive(true);
            }
        }
	}

    /// <summary>
    /// Looks the item up by the id from the purchase event and ignores unknown ids. The lookup
    /// table is keyed by skinId.
    /// </summary>
    private void RefreshActivitesHero(int skinId)
    {
        GameObject item = null;
        if (!_skinItemDic.TryGetValue(skinId, out item))
        {
            return;
        }
        setSkinItemIsSelect(currentSkinObj, false);
        setSkinItemIsSelect(item, true);
    }

    /// <summary>
    /// Blank filler item: its animation component is disabled, all faces and backgrounds are
    /// hidden, and its name label is empty. Its name has no id part, so getSkinItemConfigByName
    /// finds no config for it unless one has id 0.
    /// </summary>
    private void initNullSkinItem(int listIndex, int heroType)
    {        
		UIGrid scrollGrid = null;

		if (heroType == 1)
		{
			scrollGrid = gridNormal;
		}
		else
		{
			scrollGrid = gridSuper;
		}

        GameObject skinItem = NGUITools.AddChild(scrollGrid.gameObject, Resources.Load("prefab/Skins/item_skin") as GameObject);
        skinItem.GetComponent<skinItemAni>().enabled = false;
        skinItem.gameObject.name = (initValueSort + listIndex * initIndexSort).ToString();     //DO NOT SORT ：empty item

		skinItem.transform.FindChild("front").gameObject.SetActive(false);
		skinItem.transform.FindChild("back").gameObject.SetActive(false);		
		   		
		
		skinItem.transform.FindChild ("bg14").gameObject.SetActive (false);
		skinItem.transform.FindChild ("bg24").gameObject.SetActive (false);
		skinItem.transform.FindChild ("bg11").gameObject.SetActive (false);
		skinItem.transform.FindChild ("bg12").gameObject.SetActive (false);
		skinItem.transform.FindChild ("bg13").gameObject.SetActive (false);
		skinItem.transform.FindChild ("bg21").gameObject.SetActive (false);
		skinItem.transform.FindChild ("bg22").gameObject.SetActive (false);
		skinItem.transform.FindChild ("bg23").gameObject.SetActive (false);
		skinItem.transform.FindChild ("name").GetComponent<UILabel> ().text = "";
	}

    /// <summary>
    /// Switches one item between selected and unselected. The tab comes from the parent grid's
    /// object name, and the background parity comes from the item's index in that grid. Selecting
    /// makes the item currentSkinObj and stores its id and parsed skinId in UserDataManager.
    /// Deselecting changes only visuals, so callers deselect the old item before selecting the new
    /// one.
    /// </summary>
    void setSkinItemIsSelect(GameObject itemObj, bool isSelect)
	{
		if (itemObj == null) {
			Debugger.LogError("setSkinItemIsSelect param is null");
		}

		int scrollType = 0;
		// NormalGrid and SuperGrid are the grid node names looked up in initViewControl. Any other
		// parent leaves scrollType at 0.
		if (itemObj.transform.parent.name == "NormalGrid") {
			scrollType = 1;
		} else if (itemObj.transform.parent.name == "SuperGrid") {
			scrollType = 2;
		}

        int listItemIndex = itemObj.transform.parent.GetComponent<UIGrid>().GetIndex(itemObj.transform);

        Transform skinFront = itemObj.transform.FindChild("front");
        GameObject bg1 = itemObj.transform.FindChild("bg11").gameObject;
		GameObject bg2 = itemObj.transform.FindChild("bg12").gameObject;
		GameObject bg3 = itemObj.transform.FindChild("bg13").gameObject;
		GameObject heroBg1 = skinFront.FindChild("herosprite_bg").gameObject;

        GameObject bg11 = itemObj.transform.FindChild("bg21").gameObject;
		GameObject bg22 = itemObj.transform.FindChild("bg22").gameObject;
		GameObject bg23 = itemObj.transform.FindChild("bg23").gameObject;
		GameObject heroBg2 = skinFront.FindChild("herosprite_bg2").gameObject;
        GameObject skinChooseGold = skinFront.FindChild("choose_gold").gameObject;
        GameObject skinChooseDiamond = skinFront.FindChild("choose_diamond").gameObject;
        GameObject skinChooseOk = skinFront.FindChild("choose_ok").gameObject;
        GameObject skinChooseSelect = skinFront.FindChild("choose_select").gameObject;
        GameObject skinDes = skinFront.FindChild("des").gameObject;
        GameObject firstPayTran = skinFront.FindChild("choose_firstpay").gameObject;
        Transform heroNewTxt = skinFront.FindChild("redot");
        GameObject freeObj = skinFront.FindChild("freeSp").gameObject;
		GameObject toguethero = skinFront.Find("toGetPieceBtn").gameObject;
		GameObject toguetheroa = skinFront.Find("toGetHeroBtn").gameObject;
		GameObject composite = skinFront.Find("compositeBtn").gameObject;
		GameObject toGetScore = skinFront.Find("toGetScore").gameObject;
		GameObject jumpToGetbtn = skinFront.Find("jumpToGetbtn").gameObject;

		// A selected item never shows acquire buttons.
		if (isSelect) {
			toguethero.SetActive (false);
			toguetheroa.SetActive (false);
			composite.SetActive (false);
			toGetScore.SetActive(false);
			jumpToGetbtn.SetActive(false);
		}

		composite.transform.Find("Label").GetComponent<UILabel>().text = LanguageManager.Instance.getLanguageByTID("composite");

		if (bg1 == null || bg2 == null || bg3 == null || heroBg1 == null   
			||bg11 == null || bg22 == null || bg23 == null || heroBg2 == null 
			||skinChooseGold == null || skinChooseDiamond == null || skinChooseOk == null || skinChooseSelect == null || skinDes == null || firstPayTran == null) //一代检测
        {
			Debugger.LogError("setSkinItemIsSelect initSkinUI error");
		}
			
        GameObject targetBg1 = null;
		GameObject targetBg2 = null;
		GameObject heroBg = null;        

        SkinItemConfig itemConfig = getSkinItemConfigByName(itemObj.name);
        if (itemConfig == null)
		{
			Debugger.LogError("setSkinItemIsSelect config id error" + itemObj.name);         
        }

		// Activity heroes (buy 4 and ids 205 and 206) use the spring-festival highlight, and both
		// plain hero highlights stay off. The select button is shown only for unlocked items that
		// are not selected.
		if (itemConfig.buy == 4 || itemConfig.id == 206 || itemConfig.id == 205) {
			skinFront.FindChild ("herosprite_bg_SpringFestival").gameObject.SetActive(isSelect);

            skinChooseOk.gameObject.SetActive(isSelect);
            heroBg1.SetActive(false);
            heroBg2.SetActive(false);
			if (UserDataManager.Instance.getIsUnlockSkinId (itemConfig.id)) {
				skinChooseSelect.gameObject.SetActive (isSelect ? false : true);
			}

            if (isSelect)
            {
                skinFront.FindChild("choose_christmas").gameObject.SetActive(false);
                currentSkinObj = itemObj;
                UserDataManager.Instance.setSkinId(itemConfig.id);
				UserDataManager.Instance.SetSkinResID(int.Parse(itemConfig.skinId));
            }

		} else if (itemConfig.buy == 5 || itemConfig.id == 152 || itemConfig.id == 151 || itemConfig.id == 201) {
			// Buy 5 and ids 151, 152 and 201 do the same with the christmas highlight.
			skinFront.FindChild ("herosprite_bg_christmas").gameObject.SetActive(isSelect);

			skinChooseOk.gameObject.SetActive(isSelect);
			heroBg1.SetActive(false);
			heroBg2.SetActive(false);
			if (UserDataManager.Instance.getIsUnlockSkinId (itemConfig.id)) {
				skinChooseSelect.gameObject.SetActive (isSelect ? false : true);
			}

			if (isSelect) {
				skinFront.FindChild ("choose_christmas").gameObject.SetActive (false);
				currentSkinObj = itemObj;
				UserDataManager.Instance.setSkinId (itemConfig.id);
				UserDataManager.Instance.SetSkinResID (int.Parse (itemConfig.skinId));
			}
		} 
		else
		{
            // The same five ids that get special colours in initSkinItem. They use the christmas
            // highlight instead of the tab's hero highlight.
            bool isSpecial = itemConfig.id == 203 || itemConfig.id == 204 || itemConfig.id == 207 || itemConfig.id == 208 || itemConfig.id == 209;

            if (scrollType == 1)
            {
				// On the normal tab, even grid indices use bg11 and odd ones bg12 as the
				// unselected background, with bg13 as the selected one. The super tab uses bg21,
				// bg22 and bg23 the same way. Example: index 3 on the super tab gets bg22.
				targetBg1 = (listItemIndex % 2 == 0) ? bg1 : bg2;
				targetBg2 = bg3;
                heroBg = heroBg1;

                if (isSpecial) {
                    skinFront.FindChild("herosprite_bg_christmas").gameObject.SetActive(isSelect);
                    skinFront.FindChild("herosprite_bg").gameObject.SetActive(false);
                }
                else
                {
                    heroBg1.SetActive(isSelect);
                }
            }
            else if (scrollType == 2)
            {
                targetBg1 = (listItemIndex % 2 == 0) ? bg11 : bg22;
                targetBg2 = bg23;
                heroBg = heroBg2;
                if (isSpecial) {
                    skinFront.FindChild("herosprite_bg_christmas").gameObject.SetActive(isSelect);
                    skinFront.FindChild("herosprite_bg2").gameObject.SetActive(false);
                }
                else
                {
                    heroBg2.SetActive(isSelect);
                }
            }
            else
            {
                Debugger.LogError("setSkinItemIsSelect curSkinTab error!");
            }

            if (isSpecial)
			{
				skinFront.FindChild ("herosprite_bg_christmas").gameObject.SetActive (isSelect);
				skinFront.FindChild ("herosprite_bg").gameObject.SetActive (false);
				skinFront.FindChild ("herosprite_bg2").gameObject.SetActive (false);
			}
			else
			{
				heroBg.SetActive(isSelect);
			}
            
			// Selected shows targetBg2 and hides targetBg1. Unselected does the reverse.
			targetBg2.SetActive(isSelect);
			targetBg1.SetActive(!isSelect);

			//当前使用皮肤
			if(isSelect)
			{
				heroNewTxt.gameObject.SetActive(false);
				currentSkinObj = itemObj;
				touchSkinObj = null;

				//隐藏金币钻石按钮
				skinChooseOk.gameObject.SetActive(true);
				skinChooseGold.gameObject.SetActive(false);
				skinChooseDiamond.gameObject.SetActive(false);
				skinChooseSelect.gameObject.SetActive(false);
				skinDes.gameObject.SetActive(false);
				firstPayTran.gameObject.SetActive(false);
                targetBg2.SetActive(isSelect);

				UserDataManager.Instance.setSkinId(itemConfig.id);
				UserDataManager.Instance.SetSkinResID(int.Parse(itemConfig.skinId));

                Debugger.Log("alex choose: skinid: " + itemConfig.id + "...." + itemConfig.skinId);
            }
			else
			{
				skinChooseOk.gameObject.SetActive(false);
				skinChooseSelect.gameObject.SetActive(false);
				// For unselected items, buy decides the visible control: 0 shows the description,
				// 1 the gold price, 2 the diamond price and 3 first-pay. Other values leave these
				// controls as they are. An unlocked skin then replaces all of them with the select
				// button.
				if (itemConfig.buy == 0)
				{
					skinDes.gameObject.SetActive(true);
					skinChooseGold.gameObject.SetActive(false);
					skinChooseDiamond.gameObject.SetActive(false);
					firstPayTran.gameObject.SetActive(false);
				}
				else if (itemConfig.buy == 1)
				{
					skinDes.gameObject.SetActive(false);
					skinChooseGold.gameObject.SetActive(true);
					skinChooseDiamond.gameObject.SetActive(false);
					firstPayTran.gameObject.SetActive(false);
				}
				else if (itemConfig.buy == 2)
				{
					skinDes.gameObject.SetActive(false);
					skinChooseGold.gameObject.SetActive(false);
					skinChooseDiamond.gameObject.SetActive(true);
					firstPayTran.gameObject.SetActive(false);
				}
				else if (itemConfig.buy == 3)
				{
					skinDes.gameObject.SetActive(false);
					skinChooseGold.gameObject.SetActive(false);
					skinChooseDiamond.gameObject.SetActive(false);
					firstPayTran.gameObject.SetActive(true);
				}

				if (UserDataManager.Instance.getIsUnlockSkinId(itemConfig.id))
				{
					heroNewTxt.gameObject.SetActive(false);
					skinChooseSelect.gameObject.SetActive(true);
					skinChooseGold.gameObject.SetActive(false);
					skinChooseDiamond.gameObject.SetActive(false);
					skinDes.gameObject.SetActive(false);
					firstPayTran.gameObject.SetActive(false);
				}

                //新英雄体验卡切换新手卡状态
                if (UserDataManager.Instance.GetNewCardIsOpen() && !UserDataManager.Instance.NewPlayerCardIsOverTime() && itemConfig.buy == 1)
                {
                    if (isSelect)    //   当前使用皮肤
                    {
                        skinChooseGold.gameObject.SetActive(false);
                    }
                    else
                    {
                        skinChooseGold.gameObject.SetActive(false);
                        skinChooseSelect.gameObject.SetActive(true);
                    }

                    if (!UserDataManager.Instance.getIsUnlockSkinId(itemConfig.id))
                    {
                        freeObj.gameObject.SetActive(UserDataManager.Instance.GetNewCardIsOpen());
                    }
                }

                //测试试用卡英雄
                if (GzDebug.TEST_NEW_HERO_LOGIC_1220_TEST)
                {
                    if (itemConfig.buy == 10 || GzDebug.TEST_CAN_USE_ALL_HERO)
                    {
                        heroNewTxt.gameObject.SetActive(false);
                        skinChooseSelect.gameObject.SetActive(true);
                        skinChooseGold.gameObject.SetActive(false);
                        skinChooseDiamond.gameObject.SetActive(false);
                        skinDes.gameObject.SetActive(false);
                        firstPayTran.gameObject.SetActive(false);
                        toguethero.SetActive(false);
                    }
                }
			}
        }
    }

    /// <summary>
    /// Does nothing if the normal tab is already active. Otherwise it marks tab 1's new mark as
    /// seen, clears the super tab's scroll offset, swaps the on sprites and rebuilds the normal
    /// view.
    /// </summary>
    public void normalBarClick(GameObject obj)
    {
        if (curSkinTab == 1)
            return;

        //清除新英雄小红点
        NativeDataManager.Instance.showNewSkinTabOver(1);

        m_fSuperScroviewOffset = 0f;

        titleBar1.transform.FindChild("titlebg_on").gameObject.SetActive(true);
        titleBar2.transform.FindChild("titlebg_on").gameObject.SetActive(false);
        curSkinTab = 1;
		refreshScrollViewWithType ();
    }

    /// <summary>
    /// Mirror of normalBarClick for the super tab, which also hides the super tab's red dot if it
    /// is showing. The argument is not used, so Start passes null.
    /// </summary>
    public void superBarClick(GameObject obj)
    {
        if (curSkinTab == 2)
            return;

        //清除新英雄小红点
        NativeDataManager.Instance.showNewSkinTabOver(2);

        m_fNormalScroviewOffset = 0f;

        titleBar1.transform.FindChild("titlebg_on").gameObject.SetActive(false);
        titleBar2.transform.FindChild("titlebg_on").gameObject.SetActive(true);
        curSkinTab = 2;

        //关闭新英雄小红点
        if (titleBar2.transform.FindChild("redot").gameObject.activeInHierarchy)
        {
            titleBar2.transform.FindChild("redot").gameObject.SetActive(false); 
        }

		refreshScrollViewWithType ();
    }

    /// <summary>
    /// If the start UI exists, its LoginPanelManager shows gold and diamond again. It is called
    /// around leaving this panel.
    /// </summary>
    void StartUIShow()
    {
        GameObject loginUIObj = UIManager.GetUI(UIType.UI_Start);

        if (loginUIObj)
        {
            LoginPanelManager loginPanel = loginUIObj.GetComponent<LoginPanelManager>();
            if (loginPanel)
            {
                loginPanel.showGoldAndDiamondUI();
            }
        }
    }

    void skillItemOnPress(GameObject go, bool state)
    {
        int iNum = int.Parse(go.name);
        Transform showSkillInfo = go.transform.parent.FindChild("info" + iNum);

        if (state)
        {
            if (showSkillInfo && !showSkillInfo.gameObject.activeInHierarchy)
            {
                showSkillInfo.gameObject.SetActive(true);
            }
        }
        else
        {
            if (showSkillInfo && showSkillInfo.gameObject.activeInHierarchy)
            {
                showSkillInfo.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Re-reads both balances from UserDataManager into the labels.
    /// </summary>
    public void refreshCoinAndDiamond()
    {
        goldLabel.text = UserDataManager.Instance.CoinNum.ToString();
        diamondLabel.text = UserDataManager.Instance.DiamondNum.ToString();
    }

    /// <summary>
    /// Opens the tips dialog with tips 7 and the clicked item's config. The callback reports button
    /// + 1. Button 0 cancels, and any other button continues into selectSkinItemButtonCallback with
    /// the same clicked object. That object still resolves to the item two levels up, so the unlock
    /// request goes out from there.
    /// </summary>
    public void OnPurchaseButtonClick(GameObject gameObj)
    {
        UIClass ui = UIManager.CreateUI(UIType.UI_TeamSelectTips);
        TeamTipsSelected obj = ui.obj.GetComponent<TeamTipsSelected>();

        obj.Button_ZJBuy.gameObject.SetActive(false);


        GameObject itemObj = gameObj.transform.parent.parent.gameObject;
        SkinItemConfig config = getSkinItemConfigByName(itemObj.name);
        obj.config = config;
        obj.setTips(7);

        obj.setButtonCallback((mode, button) =>
        {
            InfocUtils.ReportTwoConfirm((byte)(button+1));
            if (button == 0)
            {
                return;
            }
            selectSkinItemButtonCallback(gameObj);
        });
    }

    /// <summary>
    /// Stores the UI that closing or compositing should return to.
    /// </summary>
    public void SetFromUI(UIType uitype)
    {
        fromUI = uitype;
    }

    /// <summary>
    /// Needs a piece config for the item. It then closes this panel, refreshes the start screen and
    /// reopens fromUI, passing the skin id as initId when that UI has a ChooseHeroPanel. With
    /// fromUI set to UI_Null, nothing is reopened.
    /// </summary>
    private void OnCompositeBtn(GameObject obj)
    {
        GameObject itemObj = obj.transform.parent.parent.gameObject;
        SkinItemConfig config = getSkinItemConfigByName(itemObj.name);

        SkinHeroPieceDicItem shp = SkinHeroPieceDicManager.Instance.GetSkinHeroPieceDicItem(config.id);
        Debugger.LogError(shp == null);

        if (shp != null)
        {
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshSkinShopRedDot);
            UIManager.PopUI();
            StartUIShow();
            if (fromUI != UIType.UI_Null)
            {
                UIClass ui = UIManager.CreateUI(fromUI);
                ChooseHeroPanel chooseheropanel = ui.obj.GetComponent<ChooseHeroPanel>();
                if(chooseheropanel)
                {
                    chooseheropanel.initId = config.id;
                }
            }
        }
    }
    /// <summary>
    /// 砸蛋搜集英雄打开面板
    /// </summary>
    /// <param name="obj"></param>
    public void OpenEggActivityPanelLogic(GameObject obj)
    {
        // Only a boxIsActive value of 1 counts as open. Any other value shows the expired tip and
        // keeps this panel.
        if (BoxEggActivityVarSystem.Instance.boxIsActive != 1)
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("board_expired_tips"), new Vector3(0f, GameConfigs.height / 10.0f * 2f, 0f));
            return;
        }
        UIManager.PopUI();
        StartUIShow();
        UIManager.CreateUI(UIType.UI_ActivityEggPanel);
    }
    /// <summary>
    /// 牛皮萌活动打开逻辑
    /// </summary>
    public void ShowActivityPanelLogic(NetData netData)
    {
        // Copies each activity's score from the reply into AllActivityVarSystem, then closes this
        // panel and opens the egg panel. A reply without a data block still opens the panel. A
        // null reply or payload only hides the loading overlay.
        UIManager.showLoading(false);
        if (netData != null && netData._data != null)
        {
            NewSyncActivityDataBase message = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
            if (message.data != null)
            {
                if (message.data.activityList != null)
                {
                    for (int i = 0; i < message.data.activityList.Length; i++)
                    {
                        AllActivityVarSystem.Instance.GetAllActivityVarItemOfKey(message.data.activityList[i].activityId).score = message.data.activityList[i].score;
                    }
                }

                UIManager.PopUI();
                StartUIShow();
                UIManager.CreateUI(UIType.UI_ActivityEggPanel);
                return;
            }
            UIManager.PopUI();
            StartUIShow();
            UIManager.CreateUI(UIType.UI_ActivityEggPanel);
        }
    }
    /// <summary>
    /// 牛皮萌pic点击请求活动数据
    /// </summary>
    /// <param name="obj"></param>
    public void OnDoubleDenierClick(GameObject obj)
    {
        // Without cached double-egg data, it requests activity data with BufferManager.popUI set
        // and uses BufferManager.OpenDoubleDenierLogic as the callback, not this class's method of
        // that name. With cached data, it opens the double-denier panel for the first activity
        // item at once.
        if (BufferManager.doubleEgg == null)
        {
            GzTK.TKEvent(GzTK.TKE_1220_MAINPENAL_ACTIVITY_CLICK);
            UIManager.showLoading(true);
            JsonObject json = new JsonObject();
            json.encode("user", UserDataManager.Instance.UserId);
            BufferManager.popUI = true;
            string sId = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Activity_data, json, string.Empty, BufferManager.OpenDoubleDenierLogic);
        }
        else
        {
            ActivityConstant.CurChooseActivityId = UserDataManager.Instance.GetActivityVarItems()[0].ActivityId;
            UIManager.PopUI();
            UIManager.CreateUI(UIType.UI_DoubleDenierPanel);
        }
        
    }

    /// <summary>
    /// Same score copy as ShowActivityPanelLogic, then opens the double-denier panel for the first
    /// activity item. Without a data block, it only hides the loading overlay.
    /// </summary>
    public void OpenDoubleDenierLogic(NetData netData)
    {
        UIManager.showLoading(false);
        if (netData != null && netData._data != null)
        {
           NewSyncActivityDataBase message = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
            if (message.data != null)
            {
                if (message.data.activityList != null)
                {
                    for (int i = 0; i < message.data.activityList.Length; i++)
                    {
                        AllActivityVarSystem.Instance.GetAllActivityVarItemOfKey(message.data.activityList[i].activityId).score = message.data.activityList[i].score;
                    }
                }

                ActivityConstant.CurChooseActivityId = UserDataManager.Instance.GetActivityVarItems()[0].ActivityId;
                UIManager.PopUI();
                UIManager.CreateUI(UIType.UI_DoubleDenierPanel);
            
                return;
            }
        
        }
    }
    // 此处排序
    public int sortIndex(SkinItemConfig skin)
    {
		// Lower ranks sort first: buy 3 is 0, 9 is 1, 6 is 2, 8 is 3 and 7 is 4. Every other buy
		// value is 5 if unlocked and 6 if locked. Example: a locked gold skin (buy 1) ranks 6 and
		// sorts after an unlocked diamond skin (buy 2) at 5.
		int sortIndex = -1;
		switch (skin.buy)
		{
		case 3:
			sortIndex = 0;
			break;
		case 9:
			sortIndex = 1;
			break;
		case 6:
			sortIndex = 2;
			break;
		case 8:
			sortIndex = 3;
			break;
		case 7:
			sortIndex = 4;
			break;
		default:
			if (UserDataManager.Instance.getIsUnlockSkinId(skin.id))
			{
				sortIndex = 5;
			}
			else
			{
				sortIndex = 6;
			}
			break;
		}
		return sortIndex;
    }

    /// <summary>
    /// Requests NianShou data only when the network is ready and user data is fully synchronised.
    /// While unsynchronised, the click does nothing. Without a network, a tip is shown.
    /// </summary>
    public void OnNianShouClick(GameObject obj)
    {
        //是否网络正常
        if (DeviceHelper.isNetworkReady())
        {
            //是否完成同步
            UserSynchroizedType state = UserDataManager.Instance.getUserSynchroizedType();
            if (state == UserSynchroizedType.SynchronizedFinish)
            {
                GzTK.TKEvent("TKE_NIAN_SHOU_ICON_CLICK");
                UIManager.showLoading(true);
                JsonObject json = new JsonObject();
                string sId = NetManager.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Nian_Shou_Data, json, string.Empty, OpenNianShouPanel);
            }
        }
        else
        {
            TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0f, GameConfigs.height / 10.0f * 2f, 0f));
        }
    }
    /// <summary>
    /// Refreshes the start screen, closes this panel and calls the Lua function
    /// ClickQualifyRewardBtn of ViewLoginPanel through Util.CallMethod.
    /// </summary>
    public void OpenQualifyRewardPanel(GameObject obj)
    {
        StartUIShow();
        UIManager.PopUI();
        Util.CallMethod("ViewLoginPanel", "ClickQualifyRewardBtn");
    }
    /// <summary>
    /// On reply code 0, closes this panel and opens the NianShou panel with the reply data. Other
    /// codes show the no-network tip, and a null reply only hides the loading overlay.
    /// </summary>
    public void OpenNianShouPanel(NetData netData)
    {
        UIManager.showLoading(false);
        if (netData != null && netData._data != null)
        {
            SyncNianShouDataBase message = JsonMapper.ToObject<SyncNianShouDataBase>(netData._data);
            if (message.code == 0)
            {
                UIManager.PopUI();
                UIClass ui = UIManager.CreateUI(UIType.UI_NianShouPanel);
                NianShouActivityPanel pane = ui.obj.GetComponent<NianShouActivityPanel>();
                pane.SetData(message.data);
            }
            else
            { 
                TipsManager.Instance.showTipOnce(LanguageManager.Instance.getLanguageByTID("no_network_connection"), new Vector3(0f, GameConfigs.height / 10.0f * 2f, 0f));
            }
        }
    }
	/// <summary>
	/// 根据横竖显示英雄图片
	/// </summary>
	/// <param name="spriteType">Sprite type.</param>
	/// <param name="sprite">Sprite.</param>
	public void SetSpriteSizeByType (int spriteType , UISprite sprite)
    {
		// The array returned by HeroSkinManager replaces this one. Its elements 2 and 3 become the
		// sprite's width and height.
		int[] ret = new int[4];
		ret = HeroSkinManager.Instance.GetSpriteWDByHero(spriteType);
		sprite.width = ret[2];
		sprite.height = ret[3];
	}
}
