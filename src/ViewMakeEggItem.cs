/*
 * Drives one reward slot of the egg-opening display. Awake adds an Eggopen prefab as a child and
 * caches child references by path. SetCurProp stores the reward and the item it turns into, then
 * schedules the level effect and the icon refresh with delays scaled by slot index; the refresh
 * schedules SetCoverProp, which either spins the icon into a gold icon with the other amount or
 * marks a skin as new. The Nian variants light effect_1 at once and reveal the icon after 0.7 s
 * without that step, and the SetOld methods reset the slot.
 */
using UnityEngine;
using LuaFramework;

public class ViewMakeEggItem : MonoBehaviour {

    public UISprite propSp;
    public UILabel propNum;
    public int index;
    /// <summary>
    /// The won reward; exchangeVarItem is what it turns into. When their propIds differ,
    /// SetCoverProp spins the icon and SetPropToGold shows exchangeVarItem's amount.
    /// </summary>
    public PropVarDataItem propVarItem;
    public PropVarDataItem exchangeVarItem;
    public UISprite pieceSp;
    public GameObject propGo;
    public GameObject eggopen;
    
    // 用于显示 英雄碎片的 另外一种显示方式
    public Transform petNode;
    public UILabel pet_Name;
    public UILabel pet_Lv;
    public Transform petSkillNode;
    public UISprite pet_skill;
    public UILabel pet_skill_title;
    public UILabel pet_skill_message;

	// Use this for initialization
	void Awake () {
        GameObject eggReward = Resources.Load("UIPanels/Eggopen") as GameObject;
        GameObject eggR = NGUITools.AddChild(this.gameObject, eggReward);
        // Renamed to Eggopen because InitUI finds it by that name, so this must happen before
        // InitUI.
        eggR.name = "Eggopen";
        InitUI();
	}

    /**
     * 蛋的展示动画
     * 
     * 现在蛋的奖励展示动画是一个预置件的实例（点击效果和显示动画）
     * 这个方式的好处就是 每个item都有自己的动画
     * 
     * **/

    void InitUI()
    {
        propGo = this.gameObject.transform.Find("propGo").gameObject;
        propSp = this.gameObject.transform.Find("propGo/propIcon").GetComponent<UISprite>();
        propNum = this.gameObject.transform.Find("propGo/propIcon/num").GetComponent<UILabel>();
        pieceSp = this.gameObject.transform.Find("propGo/propIcon/piece").GetComponent<UISprite>();
        eggopen = this.gameObject.transform.Find("Eggopen").gameObject;
        petNode = this.gameObject.transform.Find("propGo/propIcon/pet");
		if(null != petNode)
		{
			// The pet name label sits on petNode itself; the skill widgets are looked up only if a
			// SkillDes child exists.
			pet_Name = petNode.GetComponent<UILabel>();
			pet_Lv = petNode.transform.Find("pet_lv").GetComponent<UILabel>();
			petSkillNode = petNode.transform.Find("SkillDes");
			if(null != petSkillNode)
			{
				pet_skill = petSkillNode.transform.Find("skillicon1").GetComponent<UISprite>();
				pet_skill_message = petSkillNode.transform.Find("info1").GetComponent<UILabel>();
				pet_skill_title = pet_skill_message.transform.Find("name").GetComponent<UILabel>();
			}
		}
    }

	public int GetRewardLevel(int Type , PropDicItem item)
	{
		// Maps propType to an effect level that picks child effect_N of Eggopen: 3 and 6 give 1, 1
		// gives 3, 4 gives 2, 8 and 9 use the dictionary item's egg color, anything else gives 1.
		// Example: a fragment (4) lights effect_2. A value with no matching child makes
		// SetShowEffect throw.
		switch (item.propType)
		{
			//道具
		case 3: return 1;
			//英雄
		case 6: return 1;
			//物品
		case 1: return 3;
			//碎片
		case 4: return 2;
			//新版宠物和碎片 , 1.5.0版本 新添加 蛋的颜色效果
		case 8: return item.getShowEggColor();
		case 9: return item.getShowEggColor();
		}
		return 1;
	}

    public void SetOldOneRewardEffect()
    {
        for (int i = 1; i < 4; i++)
        {
            eggopen.transform.Find("effect_"+i).gameObject.SetActive(false);
        }
    }

    public void SetShowEffect()
    {
		//检测一下奖励道具等级

		int level = GetRewardLevel(propVarItem.GetPropDicItem().propType , propVarItem.GetPropDicItem());

		eggopen.transform.Find("effect_"+level).gameObject.SetActive(true);
    }

    public void SetShowEffectNian()
    {
        eggopen.transform.Find("effect_1").gameObject.SetActive(true);
    }

    public void SetOldEffect()
    {
        for (int i = 1; i < 4; i++)
        {
            eggopen.transform.Find("effect_" + i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 旋转效果
    /// </summary>
    public void SetCoverProp()
    {
        // When the reward differs from what it turns into, the icon spins 0 to 360 degrees on Y
        // over 0.5 s, switches to the gold sprite partway and hides the pet node; the tween
        // removes itself when finished.
        if (exchangeVarItem.propId != propVarItem.propId)//如果是钻石
        {
            propSp.gameObject.AddComponent<TweenRotation>();
			propSp.gameObject.GetComponent<TweenRotation>().from = new Vector3(0, 0, 0);
			propSp.gameObject.GetComponent<TweenRotation>().to = new Vector3(0, 360 , 0);
			propSp.gameObject.GetComponent<TweenRotation>().duration = 0.5f;
            // 0.25 s is half the 0.5 s spin, so the sprite swap happens midway through the
            // rotation.
            Invoke("SetPropToGold", 0.25f);
			// Clearing first leaves removal as the only finish handler, so the next AddComponent
			// starts with a fresh tween.
			propSp.gameObject.GetComponent<TweenRotation>().onFinished.Clear();
			propSp.gameObject.GetComponent<TweenRotation>().onFinished.Add(new EventDelegate(this, "RemoveTweenRation"));
			if(null != petNode)
			{
				petNode.gameObject.SetActive(false);
			}
        }
		else//皮肤的处理
		{
			// Same propId means no swap: a fragment (type 4) marks the skin found through the
			// piece table as new, types 3 and 6 mark propId itself, and other types do nothing.
			PropDicItem propDicItem = propVarItem.GetPropDicItem();
			if(propDicItem.propType == 4)//如果是碎片
			{
				if(SkinHeroPieceDicManager.Instance.GetSkinHeroPieceDicItemOfPieceId(propDicItem.propId) != null)
				{
					int skinId = SkinHeroPieceDicManager.Instance.GetSkinHeroPieceDicItemOfPieceId(propDicItem.propId).skinId;
					HeroSkinManager.Instance.SetHeroSkinNew(skinId);
				}
			}
			else if(propDicItem.propType == 3 || propDicItem.propType == 6)
			{
				HeroSkinManager.Instance.SetHeroSkinNew(propDicItem.propId);
			}
		}
    }

    public void RemoveTweenRation()
    {
		Destroy(propSp.gameObject.GetComponent<TweenRotation>());
    }

    public void SetPropToGold()
    {
        // Fixed sprite from the heroHead atlas at 156 x 156; the amount label shows
        // exchangeVarItem's count only when the ids differ, which holds whenever SetCoverProp
        // calls this.
        GzLoadAtlasManager.Instance.SetAtlasAndSprite(propSp, "heroHead", "401", string.Empty);//背景一定是heroHead
        propSp.SetDimensions(156, 156);
        if (propVarItem.propId != exchangeVarItem.propId)
        {
            propNum.gameObject.SetActive(true);
            propNum.text = "+   " + exchangeVarItem.propNum;
        }
        else
        {
            propNum.gameObject.SetActive(false);
        }
    }

    public void SetVarPropItem(PropVarDataItem varItem , PropVarDataItem exchangeItem)
    { 
        this.propVarItem = varItem;
        this.exchangeVarItem = exchangeItem;
    }

    public void SetCurProp(PropVarDataItem varItem ,  PropVarDataItem exchangeItem , int index = 0)//可能是第很多个item
    {
        SetVarPropItem(varItem, exchangeItem);

        // Slot timing: the effect starts at 0.9 s times index and the icon refresh 0.9 s later;
        // for index 2 that is 1.8 s and 2.7 s, and the refresh's SetCoverProp follows at 4.2 s.
        Invoke("SetShowEffect", 0.9f * index);
        Invoke("RefreshCurRewardEffect", 0.9f + 0.9f * index);
    }

    public void NianSetCurProp(PropVarDataItem varItem ,  PropVarDataItem exchangeItem , int index = 0)//可能是第很多个item
    {
        SetVarPropItem(varItem, exchangeItem);

        // Unlike SetCurProp there is no stagger by index and no SetCoverProp: effect_1 and the
        // icon data are set at once, and propGo appears after 0.7 s.
        Invoke("ShowIcon", 0.7f);
        SetShowEffectNian();
        RefreshCurRewardEffectNian();
    }

    public void RefreshCurRewardEffect()
    {
		// Does nothing, and schedules no SetCoverProp, when the prop is missing from the
		// dictionary. Types 4, 1 and 99 use the square heroHead layout with the count, 3 and 6 the
		// taller playerSkins layout without count, 8 and 9 the heroHead layout plus pet details;
		// other types keep whatever atlas was set before.
		PropDicItem propDicItem = propVarItem.GetPropDicItem();

		if(null != petNode)
		{
			petNode.gameObject.SetActive(false);
		}
        if (propDicItem != null)
        {
			UIAtlas atlas = null;
            propSp.gameObject.SetActive(true);
            propNum.text = "+   " + propVarItem.propNum;		//默认 propIcon 的类型 会在服务器的礼包解析中变为  4
			if (propDicItem.propType == 4 || propDicItem.propType == 1 || propDicItem.propType == 99 )//如果是碎片
			{			
				atlas = Util.LoadAtlas("heroHead");
				propSp.atlas = atlas;
				propSp.SetDimensions(156, 156);
				pieceSp.gameObject.SetActive((propDicItem.propType == 4));
				propNum.gameObject.SetActive(true);
			}
            else if (propVarItem.GetPropDicItem().propType==6   //英雄类型
                     || propVarItem.GetPropDicItem().propType==3)  //如果是皮肤
			{
				atlas = Resources.Load("playerSkins" , typeof(UIAtlas)) as UIAtlas;
				propSp.atlas = atlas;
				propSp.SetDimensions(202 , 290);
				pieceSp.gameObject.SetActive(false);
				propNum.gameObject.SetActive(false);
			}
            else if (propVarItem.GetPropDicItem().propType == 8 || propVarItem.GetPropDicItem().propType == 9)
            {
				atlas = Util.LoadAtlas("heroHead");
				propSp.atlas = atlas;
				propSp.SetDimensions(156, 156);
				pieceSp.gameObject.SetActive((propDicItem.propType == 8));
				propNum.gameObject.SetActive(true);

				if(null != petNode)
				{
					int pet_id = 0;
					if(propDicItem.propType == 8)
					{
						// For type 8 the pet id comes from the Lua table by piece id; for type 9
						// propId is the pet id itself.
						pet_id = (int)UnityLuaTools.getIntValueOfLua( "PetDataDicSystem" , "GetPetIDOfPieceId" , propVarItem.GetPropDicItem().propId);
					}
					else {
						pet_id = propVarItem.GetPropDicItem().propId;
					}
					pet_Name.text = Singleton<LanguageManager>.Instance.getLanguageByTID((string)UnityLuaTools.getStringValueOfLua("PetDataDicSystem" , "GetPetNameOfPetId" , pet_id ));
					pet_Lv.text = (string)UnityLuaTools.getStringValueOfLua("PetDataDicSystem" , "GetPetLvOfPetId" , pet_id);
					if(null != petSkillNode)
					{
						int skill = (int)UnityLuaTools.getIntValueOfLua("PetDataDicSystem" , "GetPetSkillIDOfPetId" , pet_id);
						// LoadSkill is queried with the Lua skill id minus 10000, e.g. 10005 gives
						// 5.
						SkillData skillData = LoadSkill.GetCurSkillConfig(skill - 10000);
						
						pet_skill.spriteName = skillData.icon;
						pet_skill_title.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_title_" + skillData.ContentID);
						pet_skill_message.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_title_" + skillData.ContentID);
					}
					petNode.gameObject.SetActive(true);
				}
            }

            propSp.spriteName = propDicItem.propSprite;
            // 1.5 s after the icon appears the slot runs SetCoverProp.
            Invoke("SetCoverProp", 1.5f);
        }
    }

    public void SetOldGameObjectSta()
    {
        // Hides only the icon; SetOldGameObjectStaNian hides the whole propGo, which ShowIcon
        // later reveals.
        propSp.gameObject.SetActive(false);
        SetOldEffect();
    }

    public void SetOldGameObjectStaNian()
    {
        propGo.SetActive(false);
        SetOldEffect();
    }

    public void ShowIcon()
    {
        propGo.SetActive(true);
    }

    public void RefreshCurRewardEffectNian()
    {
        // Simpler split than RefreshCurRewardEffect: 3 and 6 get the playerSkins layout and every
        // other type the heroHead layout, with the piece marker only for 4; pet details are not
        // filled. A prop missing from the dictionary only logs an error.
        PropDicItem propDicItem = propVarItem.GetPropDicItem();
        if (propDicItem != null)
        {
            UIAtlas atlas = null;
            propSp.gameObject.SetActive(true);
            propNum.text = "+   " + propVarItem.propNum;

            if (propVarItem.GetPropDicItem().propType == 6   ||   propVarItem.GetPropDicItem().propType ==3)  //如果是皮肤
            {
                atlas = Resources.Load("playerSkins", typeof(UIAtlas)) as UIAtlas;
                propSp.atlas = atlas;
                propSp.SetDimensions(202 , 290);
                pieceSp.gameObject.SetActive(false);
                propNum.gameObject.SetActive(false);
            }
            else
            {
                atlas = Util.LoadAtlas("heroHead");
                propSp.atlas = atlas;
                propSp.SetDimensions(156, 156);
                pieceSp.gameObject.SetActive((propDicItem.propType == 4));
                propNum.gameObject.SetActive(true);
            }

            propSp.spriteName = propDicItem.propSprite;
        }
        else
        {
            Debugger.LogError("物品表中根本不存在这个 Id 的物品  先看prop 表 然后找服务器 propid是" + propVarItem.propId);
        }
    }
}
