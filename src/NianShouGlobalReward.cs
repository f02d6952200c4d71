/*
 * Drives one global-kill reward box on the activity panel. Awake finds the icons and hooks both to
 * OnClickBox. The panel then calls SetData and InitUI to decide between reached and claimed
 * states. A click either claims the reward or shows its preview popup. A claim checks the network
 * and reward phase, sends the reward id to the server and handles the reply in the
 * GetReward(NetData) callback. That callback applies prop changes, syncs coins and diamonds, and
 * redraws the box as claimed.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class NianShouGlobalReward : MonoBehaviour
{
    private GameObject noReceiveIcon;
    private UISprite progressPoint;
    private GameObject haveReceivedIcon;
    private UILabel condition;

    NianShouRewardDicItem rewardDicData;
    /// <summary>
    /// Set from the panel's rewardIds check, and set to true after a successful claim.
    /// </summary>
    bool haveReceived = false;
    /// <summary>
    /// Fixed in SetData from the global kill count. It is not recomputed after that.
    /// </summary>
    bool haveAchieved = false;

    GameObject boxEffect;
    NianShouActivityPanel activityPanel;

    void Awake()
    {
        InitComponent();
    }

    void Start()
    {
    }

    public void InitComponent()
    {
       
        noReceiveIcon = transform.Find("noReceivePanel/noReceiveIcon").gameObject;
        UIEventListener.Get(noReceiveIcon).onClick = OnClickBox;

        progressPoint = transform.Find("progressPoint").gameObject.GetComponent<UISprite>();
        haveReceivedIcon = transform.Find("haveReceiveIcon").gameObject;
        UIEventListener.Get(haveReceivedIcon).onClick = OnClickBox;
        condition = transform.Find("progressNum").GetComponent<UILabel>();

        boxEffect = transform.Find("boxeffect").gameObject;
       
    }

    public void SetData(NianShouRewardDicItem rewardDicData,bool haveReceived,NianShouActivityPanel activityPanel)
    {
        this.rewardDicData = rewardDicData;
        this.haveReceived = haveReceived;
        this.activityPanel = activityPanel;
        // Reached when the threshold is at most the global count. For example, a killNum of
        // 1,000,000 against a globalProcess of 1,200,000 counts as reached.
        haveAchieved = this.rewardDicData.killNum <= activityPanel.nianshouData.globalProcess;
    }

    public void InitUI()
    {
        // The box animation and glow run only when the reward is reached and not yet claimed.
        bool needShowEffect = (!haveReceived) && haveAchieved;
        haveReceivedIcon.SetActive(haveReceived);
        noReceiveIcon.SetActive(!haveReceived);
        noReceiveIcon.GetComponent<Animator>().enabled = needShowEffect;
        boxEffect.gameObject.SetActive(needShowEffect);
        if (haveAchieved)
        {
            progressPoint.spriteName = "arrivalPoint";
        }
        else
        {
            progressPoint.spriteName = "noArrivalPoint";
        }

        condition.text = GetTargetNum() + LanguageManager.Instance.getLanguageByTID("nianshou_measure_unit");
    }

    /// <summary>
    /// Claims only when reached and unclaimed. Any other state opens the preview.
    /// </summary>
    public void OnClickBox(GameObject obj)
    {
        if (haveAchieved && (!haveReceived))
            GetReward();
        else
            ShowReward();
    }

    public void ShowReward()
    {
        activityPanel.ShowGlobalReward(rewardDicData, this.gameObject);
    }

    /// <summary>
    /// Shows a tip and stops when the network is down or the reward phase is closed. The tips sit
    /// at 20% of GameConfigs.height above centre. Otherwise it shows loading and sends rewardId,
    /// naming the GetReward(NetData) overload as the reply handler.
    /// </summary>
    public void GetReward()
    {
        if (!DeviceHelper.isNetworkReady())
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2f, 0f));
            return;
        }
        else if(!Singleton<NianShouDataManager>.Instance.isGetRewardActive)
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("get_not_open"), new Vector3(0, GameConfigs.height / 10f * 2f, 0f));
            return;
        }
        
        UIManager.showLoading(true);
        JsonObject jsonObj = new JsonObject();
        jsonObj.encode("rewardId", rewardDicData.id);
        string taskId = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Nian_Shou_Reward, jsonObj, string.Empty, GetReward);
    }

    /// <summary>
    /// Hides loading first so it clears on every reply. A null reply or null data ends here. Outer
    /// code 0 with inner code 1 means success. Another inner code shows reward_not_exist, and a
    /// non-zero outer code shows the network tip.
    /// </summary>
    public void GetReward(NetData netData)
    {
        UIManager.showLoading(false);

        if (netData != null && netData._data != null)
        {
            GetNianShouRewardDataBase dataBase = LitJson.JsonMapper.ToObject<GetNianShouRewardDataBase>(netData._data);
            if (dataBase.code == 0)
            {
                if (dataBase.data.code == 1)
                {
                    GzTK.TKEventOfValue("TKE_NIAN_SHOU_GLOBAL_REWARD", Singleton<NianShouDataManager>.Instance.GetRewardMessage(rewardDicData));

                    List<PropVarDataItem> originPropItems = Singleton<PropVarDataManger>.Instance.GetPropItemsFromPropStr(rewardDicData.rewardStr);
                    // The same list built from the reward's own rewardStr is passed as both
                    // arguments.
                    activityPanel.ShowGetRewardEffect(originPropItems, originPropItems);
                    // Applies the server's changeValue to the props. Then, for each changed prop,
                    // a chip marks its skin as new, and a hero skin is unlocked and marked as new.
                    Singleton<PropVarDataManger>.Instance.RefreshAllPropStr(dataBase.data.changeValue);

                    List<PropVarDataItem> items = Singleton<PropVarDataManger>.Instance.GetPropItemsFromPropStr(dataBase.data.changeValue);
                    for (int i = 0; i < items.Count; i++)
                    {
                        PropVarDataItem vardItem = items[i];
                        PropDicItem itemDic = vardItem.GetPropDicItem();
                        if (itemDic != null)
                        {
                            if (itemDic.propType == (int)PropDicItem.PropType.PROP_CHIP)
                            {
                                Singleton<HeroSkinManager>.Instance.SetHeroSkinNew(Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItemOfPieceId(itemDic.propId).skinId);
                            }
                            else if (itemDic.propType == (int)PropDicItem.PropType.PROP_HERO_SKIN)
                            {
                                int skinId = itemDic.propId;
                                if (skinId != 0)
                                {
                                    Debugger.LogError("vardItem.propIdvardItem.propId=====" + itemDic.propId);
                                    Singleton<UserDataManager>.Instance.setUnlockSkinId(skinId, true);
                                }
                                Singleton<HeroSkinManager>.Instance.SetHeroSkinNew(itemDic.propId);
                            }
                        }
                    }


                    // Loads the server's finalValue, then copies prop 401 into CoinNum and prop
                    // 402 into DiamondNum. The refresh event fires only when a value actually
                    // changed.
                    Singleton<PropVarDataManger>.Instance.InitDataFromHttp40(dataBase.data.finalValue);


                    PropVarDataItem resetProp = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(401);
                    if (resetProp != null)
                    {
                        if (resetProp.propNum != Singleton<UserDataManager>.Instance.CoinNum)
                        {
                            Singleton<UserDataManager>.Instance.CoinNum = resetProp.propNum;
                            EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond, null);
                        }
                    }

                    PropVarDataItem resetDiamondProp = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(402);
                    if (resetDiamondProp != null)
                    {
                        if (resetDiamondProp.propNum != Singleton<UserDataManager>.Instance.DiamondNum)
                        {
                            Singleton<UserDataManager>.Instance.DiamondNum = resetDiamondProp.propNum;
                            EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond, null);
                        }
                    }

                    // Redraws the box as claimed, which shows the received icon and stops the
                    // effect.
                    haveReceived = true;
                    InitUI();

                    PropVarDataItem killNianShou = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(603);
                    // Copies the count of prop 603 into the score of activity var item 3, but only
                    // when both exist.
                    if (killNianShou != null && Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(3) != null)
                    {
                        Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(3).score = killNianShou.propNum;
                    }
                }
                else
                {
                    Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("reward_not_exist"), new Vector3(0, GameConfigs.height / 10f * 2f, 0f));
                    return;
                }
            }
            else
            {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10f * 2f, 0f));
            }
        }
    }

    /// <summary>
    /// Integer division for the threshold label. Language types 40 and 41 divide by 10,000, and all
    /// others divide by 1,000,000. For example, 5,000,000 gives "500" or "5", and 2,500,000 gives
    /// "250" or "2". InitUI appends the unit text.
    /// </summary>
    public string GetTargetNum()
    {
        int languageType = (int)Singleton<LanguageManager>.Instance.getLanguageType();
        int globalKill = rewardDicData.killNum;
        if (languageType == 40 || languageType == 41)
        {
            return (globalKill/ 10000).ToString();
        }
        else
        {
            return (globalKill / 1000000).ToString();
        }
    }
}
