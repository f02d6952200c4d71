/*
 * Runs the season reward reveal. Clicking the box sends a reward request, and the server reply
 * arrives through the SeasonRewardHandle event, which is subscribed in Start and removed in
 * OnDestroy. On success the handler plays the box animation and builds hidden gold, diamond, hero
 * card and prop card items from the reply. It lays these items out in a row and reveals them one
 * by one through the ShowCard coroutine. It also writes the new coin, diamond and score values
 * into UserDataManager, marks unlocked skins and new borders, and raises refresh events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PropType = PropDicItem.PropType;

/// <summary>
/// 结算奖励
/// </summary>
public class QualifyingSeasonRewardPanelComponent : MonoBehaviour 
{

    /// <summary>
    /// Seconds between revealing one reward item and the next in ShowCard.
    /// </summary>
    [Tooltip("翻牌间隔时间")]
    [SerializeField]
    private float _intervals;

    [Tooltip("隐藏宝箱时间")]
    [SerializeField]
    private float _hideBoxTime;

    [SerializeField]
    [Tooltip("宝箱打开粒子节点")]
    private GameObject _particleNode;

    [SerializeField]
    [Tooltip("宝箱节点")]
    private GameObject _boxNode;

    [SerializeField]
    [Tooltip("金币节点")]
    private GameObject _goldNode;

    [SerializeField]
    [Tooltip("宝石节点")]
    private GameObject _diamondNode;

    [SerializeField]
    [Tooltip("金币数")]
    private UILabel _glod;

    [Tooltip("宝石数")]
    [SerializeField]
    private UILabel _diamond;

    [Tooltip("宝箱动画组件")]
    [SerializeField]
    private Animation _boxAnimationComponent;

    [Tooltip("普通英雄预制体")]
    [SerializeField]
    private GameObject _normalHeroCardPrefab;

    [Tooltip("超级英雄预制体")]
    [SerializeField]
    private GameObject _superHeroCardPrefab;

    [SerializeField]
    [Tooltip("prop奖励预制体")]
    private GameObject _propRewardPrefab;

    [SerializeField]
    [Tooltip("界面关闭按钮")]
    private GameObject _closeButtonNode;

    [SerializeField]
    private QualifyingInfoPanelComponent _qualifyingInfoPanelComponent;

    void Start()
    {
        QualifyingNetManager.Instance.SeasonRewardHandle += S2C_SeasonRewardHandle;
    }

    void OnDestroy()
    {
        QualifyingNetManager.Instance.SeasonRewardHandle -= S2C_SeasonRewardHandle;        
    }

    /// <summary>
    /// Set by the first successful reply, so later replies do not build a second set of cards; a
    /// failed reply leaves it false, so the box can be clicked again.
    /// </summary>
    bool isClick;
    public void OnCliclBox()
    {
        // The request is sent only when the particle node is assigned; the reply handler activates
        // that node without checking it.
        if(null != _particleNode)
        {
            QualifyingNetManager.Instance.C2S_SeasonReward();
        }
    }

    public void OnClickClose()
    {
        _qualifyingInfoPanelComponent.RemoveSelf();
    }

    /// <summary>
    /// Local x positions for one to four items, one row for each count; with three items they sit
    /// at -350, 0 and 350.
    /// </summary>
    int[][] POS_X = new int[][]
                    {
                        new int[] {  0 },
                        new int[] {  -200, 200 },
                        new int[] {  -350, 0, 350 },
                        new int[] {  -480,  -160, 160,  480 },
                    };

    private void S2C_SeasonRewardHandle(QualifyingNetConfig.SeasonRewardBase netData)
    {
        if (netData.code != 0)
        {
            //显示关闭按钮，让玩家放弃奖励
            _closeButtonNode.SetActive(true);
            return;
        }

        if (isClick)
        {
            return;
        }
        isClick = true;

        // Starts the delay for the info panel's next button, which that panel's reward stage
        // leaves to this handler.
        if(null != _qualifyingInfoPanelComponent)
        {
            _qualifyingInfoPanelComponent.StartShowNext();
        }
        

        _boxAnimationComponent.Play("open");
        Invoke("HideBox", _hideBoxTime);
        _particleNode.SetActive(true);
        var skinItemList = Singleton<ConditionManager>.Instance.getSkinConfigItem();
        var skillData = LoadSkill.getSkillDictionary("CSV/skill");
        List<GameObject> itemList = new List<GameObject>();
        var skinItemDic = new Dictionary<string, SkinItemConfig>();
        // Indexes skins by skinId for the lookups below; skinId values must be unique, because
        // Dictionary.Add throws on a repeated key.
        for (int i = 0; i < skinItemList.Count; i++)
        {
            skinItemDic.Add(skinItemList[i].skinId, skinItemList[i]);
        }

        var data = netData.data;
        Singleton<UserDataManager>.Instance.QualifyingScore = data.score;
        // Each item is added hidden so that ShowCard can reveal it later, and items are added in
        // the order gold, diamond, skins, then props.
        if (data.coin > 0)
        {
            // The amount shown is data.coin minus the current CoinNum, read before CoinNum is
            // replaced by data.coin further down; for example 1500 against a balance of 1200 shows
            // 300.
            _goldNode.SetActive(false);
            //这里奖励的金币不算进我们自己的量里面
            _glod.text = (data.coin - UserDataManager.Instance.CoinNum).ToString();

            QualifyingNetManager.Instance.DebugLog("data.coin", data.coin.ToString());
            QualifyingNetManager.Instance.DebugLog("UserDataManager.Instance.CoinNum", UserDataManager.Instance.CoinNum.ToString());
            itemList.Add(_goldNode);
        }

        if (data.diamond > 0)
        {
            // Uses the same rule as gold: data.diamond minus the current DiamondNum, read before
            // that value is replaced further down.
            _diamondNode.SetActive(false);
            //这里加上原有钻石才是全部
            _diamond.text = (data.diamond - UserDataManager.Instance.DiamondNum).ToString();

            QualifyingNetManager.Instance.DebugLog("data.diamond", data.diamond.ToString());
            QualifyingNetManager.Instance.DebugLog("UserDataManager.Instance.DiamondNum", UserDataManager.Instance.DiamondNum.ToString());

            itemList.Add(_diamondNode);
        }

        if (!string.IsNullOrEmpty(data.skin))
        {
            // data.skin is a comma-separated list of skin ids; an id missing from the skin config,
            // a skin type other than 1 or 2, or a prefab with no hero card component gives no
            // card.
            var skinList = data.skin.Split(',');
            for (int i = 0; i < skinList.Length; i++)
            {
                SkinItemConfig skinItem;
                if (skinItemDic.TryGetValue(skinList[i], out skinItem))
                {
                    GameObject card = null;
                    if (skinItem.skinType == 1)
                    {
                        card = NGUITools.AddChild(gameObject, _normalHeroCardPrefab);
                    }
                    else if (skinItem.skinType == 2)
                    {
                        card = NGUITools.AddChild(gameObject, _superHeroCardPrefab);
                    }

                    if (null == card)
                    {
                        continue;
                    }

                    var heroCard = card.transform.GetComponent<QualifyingSeasonHeroCardComponent>();
                    if (null == heroCard)
                    {
                        continue;
                    }

                    var skillList = new List<string>();
                    var skills = skinItem.skillIds.Split(';');
                    // Skill ids with no config entry add no icon, so a card may show fewer icons
                    // than the hero has ids.
                    for (int index = 0; index < skills.Length; ++index)
                    {
                        var skillId = int.Parse(skills[index]);
                        var skillCfg = skillData[skillId];
                        if (null != skillCfg)
                        {
                            skillList.Add(skillCfg.icon);
                        }
                    }
                    heroCard.Refresh(Utils.GetHeroIconName(skinItem.skinId), Singleton<LanguageManager>.Instance.getLanguageByTID("skin_name_" + skinItem.id.ToString()), skillList, skinItem.hp);
                    itemList.Add(card);
                    card.SetActive(false);
					// Each granted skin is marked as unlocked and as new in the user and skin
					// managers.
					Singleton<UserDataManager>.Instance.setUnlockSkinId(int.Parse(skinItem.skinId), true);
                    Singleton<HeroSkinManager>.Instance.SetHeroSkinNew(int.Parse(skinItem.skinId));
                }
            }   
        }

		if (!string.IsNullOrEmpty(data.changeQualifyingReward))
        {
			// changeQualifyingReward is a comma-separated list of propId:count pairs; for example
			// "1001:2,1002:5" makes two prop cards labelled 2 and 5.
			string[] props = data.changeQualifyingReward.Split(',');
			for(int i = 0; i < props.Length; i++)
			{
				string[] propInfo = props[i].Split(':');
				int propId = int.Parse(propInfo[0]);
				var prop = Singleton<PropDicDataManager>.Instance.getPropDicItemOfKey(propId);
				string propNum = propInfo[1];
				GameObject card = null;
				card = NGUITools.AddChild(gameObject, _propRewardPrefab);

				if (null == card)
				{
					continue;
				}
				itemList.Add(card);
				card.SetActive(false);
				card.transform.Find("ani/sell_count").GetComponent<UILabel>().text = propNum;
                var nameLabel = card.transform.Find("ani/name").GetComponent<UILabel>();
                var bgSprite = card.transform.Find("ani/sell_bg").GetComponent<UISprite>();

                GzLoadAtlasManager.Instance.SetAtlasAndSprite(bgSprite, "heroHead", prop.propSprite, string.Empty);

                // The text key for the name depends on the prop type, and border props also
                // replace the background with the border sprite.
                if (prop.propType == (int)PropType.PropType_Skin)
                {
					nameLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skin_name_" + propId);

                }
				else if(prop.propType == (int)PropType.PropType_Border)
				{
                    GzLoadAtlasManager.Instance.SetSpriteByBorderId(bgSprite, prop.propId);
					nameLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("border_name_"+ propId);
				}
                else if (prop.propType == (int)PropType.PropType_Local)
                {
                    nameLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("wei_zhi_prop");
                }
                else
                {
					nameLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("exchange_item_"+propId);
				}

				// A hero piece prop marks its matching skin as new and shows the piece overlay on
				// the card.
				if (prop.propType == (int)PropType.PropType_SkinHeroPiece)
				{
                    Singleton<HeroSkinManager>.Instance.SetHeroSkinNew(Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItemOfPieceId(prop.propId).skinId);
					card.transform.Find("ani/piece").gameObject.SetActive(true);
				}
			}

			// After all prop cards are built, the prop data is updated from the change list and
			// then from the final list.
			Singleton<PropVarDataManger>.Instance.RefreshAllPropStr(data.changeQualifyingReward);
            Singleton<PropVarDataManger>.Instance.InitDataFromHttp40(data.finalQualifyingReward);
        }

		if (!string.IsNullOrEmpty(data.headBorderReward))
		{
			// Only the first colon-separated field is used, as the border id; the Lua data manager
			// locks all season borders and then adds this one.
			string[] headBorders = data.headBorderReward.Split(':');
			int headBorderId = int.Parse(headBorders[0]);

			LuaFramework.Util.CallMethod ("HeadBorderDataManager", "LockAllSeasonBorder");
			LuaFramework.Util.CallMethod ("HeadBorderDataManager", "GetNewBorder",headBorderId);
		}

        // POS_X has rows for one to four items only; five or more rewards are spaced at the pitch
        // of the last row, centred around zero.
        for(int totaLen = itemList.Count, i=0;i<totaLen;++i)
        {
            Vector3 position = itemList[i].transform.localPosition;

            // Five items use the last row's pitch of 320, which gives x values of -640, -320, 0,
            // 320 and 640.
            position.x = totaLen <= POS_X.Length ? POS_X[totaLen - 1][i]
                : (i - (totaLen - 1) * 0.5f) * (POS_X[POS_X.Length - 1][1] - POS_X[POS_X.Length - 1][0]);
            position.y = -40;

            itemList[i].transform.localPosition = position;
        }

        StartCoroutine(ShowCard(itemList));

        // Coin and diamond replace the stored balances only when non-zero; these stored balances
        // are the values the labels above subtracted.
        int coin = data.coin;
        int diamond = data.diamond;
        if (coin != 0)
        {
            UserDataManager.Instance.CoinNum = coin;
        }
        if (diamond != 0)
        {
            UserDataManager.Instance.DiamondNum = diamond;
        }        
        Singleton<UserDataManager>.Instance.QualifyingScore = data.score;
        // Tells listeners to redraw the home currency display and the qualifying open time.
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond);
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshQualifyingOpenTime);

        // 赛季奖励领取
        InfocUtils.ReportDiamondGet(InfocUtils.DIAMOND_GET_TYPE.DIAMOND_GET_TYPE_QUALIFYING_SEASON_REWARD, data.diamond);
    }

    /// <summary>
    /// Activates the items one at a time, in the order they were added, with _intervals seconds
    /// between them.
    /// </summary>
    private IEnumerator ShowCard(List<GameObject> itemList)
    {
        int i = 0;
        while (i < itemList.Count)
        {
            itemList[i].SetActive(true);
            yield return new WaitForSeconds(_intervals);
            i++;
        }

        yield return null;
    }

    /// <summary>
    /// Called by Invoke _hideBoxTime seconds after the open animation starts.
    /// </summary>
    private void HideBox()
    {
        _boxNode.SetActive(false);
    }     
}
