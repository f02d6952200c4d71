/*
 * Fills one row of a qualifying reward table that has up to five child slots named item0 to item4.
 * Slot 0 shows the given image, and its child label shows the row's minimum score. Slots 1 to 4
 * each show one entry of data.rewards, with coin, diamond, skin or prop artwork chosen by the
 * reward type. Slots without a reward are hidden. Awake fills the slot list, so it must run before
 * SetData.
 */
using UnityEngine;
using PropType = PropDicItem.PropType;
using System.Collections.Generic;

public class QualifyingItem : MonoBehaviour
{
    private UISprite mIcon;
    private UILabel mIconLabel;
    private static Dictionary<string, int> pq;
    private List<Transform> mItemList = new List<Transform>();

    void Awake ()
    {
        var icon = transform.Find("item0");
        if (icon != null)
        {
            mIcon = icon.GetComponent<UISprite>();
            mIconLabel= icon.GetComponentInChildren<UILabel>();
        }

        // Missing children are still added as null, so list indices stay aligned with the item
        // names and SetData skips the empty ones.
        for (var i = 0; i < 5; ++i)
        {
            icon = transform.Find("item" + i);
            mItemList.Add(icon);
        }
    }

    public void SetData(QualifyingRewardCfg data, string image)
    {
        for (var i = 0; i < 5; ++i)
        {
            if (mItemList[i] == null)
                continue;
            // A slot i above 0 shows rewards[i - 1] only when the list has at least i entries;
            // with two rewards, slots 1 and 2 show them and slots 3 and 4 are hidden.
            if (i == 0)
            {
                var icon = mItemList[i].GetComponent<UISprite>();

                icon.spriteName = image;
            }
            else if (data != null && data.rewards != null && data.rewards.Count >= i)
            {
                mItemList[i].gameObject.SetActive(true);

                var itemIcon = mItemList[i].FindChild("item").GetComponent<UISprite>();
                var heroIcon = mItemList[i].FindChild("hero").GetComponent<UISprite>();
                var rewardLabel = mItemList[i].FindChild("Label").GetComponent<UILabel>();
                var reward = heroIcon.transform.Find("piece").gameObject;

                // The piece overlay is reset to hidden for every shown slot, and only the prop
                // case turns it back on, for hero piece props.
                GzLoadAtlasManager.Instance.SetAtlasAndSprite(reward.GetComponent<UISprite>(), "heroHead", "piece", string.Empty);
                reward.SetActive(false);

                var rd = data.rewards[i - 1];
                mIconLabel.text = data.minScore.ToString();

                string rewardText = string.Empty;
                string rewardImage = string.Empty;
                // Types 1 and 2 use the item icon with a currency amount, types 3 and 4 use the
                // hero icon for a skin with a count of 1, and type 5 looks up a prop; any other
                // type leaves the label empty and both icons hidden.
                switch (rd.type)
                {
                    case "1":
                        rewardImage = "gold";
                        rewardText = rd.coinNum;
                        break;

                    case "2":
                        rewardImage = "diamond";
                        rewardText = rd.diamondNum;
                        break;

                    case "3":
                    case "4":
                        rewardImage = string.Format("char_{0}", rd.skinIds);
                        rewardText = "1";
                        break;

                    case "5":
                        rewardText = rd.propNum;
                        var pdi = Singleton<PropDicDataManager>.Instance.getPropDicItemOfKey(int.Parse(rd.propId));
                        reward.SetActive(pdi.propType == (int)PropType.PropType_SkinHeroPiece);
                        
                        rewardImage = pdi.propSprite;
                        // Border props set the hero icon from the border id; other props load
                        // their sprite from the heroHead atlas.
                        if (pdi.propType == (int)PropType.PropType_Border)
                        {
                            GzLoadAtlasManager.Instance.SetSpriteByBorderId(heroIcon, int.Parse(rd.propId));
                        }
                        else
                        {
                            GzLoadAtlasManager.Instance.SetAtlasAndSprite(heroIcon, "heroHead", rewardImage, string.Empty);
                            heroIcon.spriteName = rewardImage;
                        }
                        break;
                }

                rewardLabel.text = rewardText;

                itemIcon.gameObject.SetActive((rd.type == "1" || rd.type == "2"));
                heroIcon.gameObject.SetActive(rd.type == "3" ||
                                              rd.type == "4" ||
                                              rd.type == "5");
                // For type 5 the hero icon was already set above, so the else branch only writes
                // the item icon, which is hidden for that type.
                if (rd.type == "3" || rd.type == "4")
                {
                    heroIcon.spriteName = rewardImage;
                }
                else
                {
                    itemIcon.spriteName = rewardImage;
                }
            }
            else 
            {
                mItemList[i].gameObject.SetActive(false);
            }
        }
    }
}
