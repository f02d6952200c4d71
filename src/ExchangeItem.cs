/*
 * Drives one row of an activity exchange list. InitNew or Init looks up the exchange definition
 * and the offered and paid props through singleton dictionaries, fills the labels and sprites,
 * then calls Refresh to set the button state and limit text. A click compares the current
 * activity's score with the price and, if it is high enough, posts an exchange request whose reply
 * goes to ExchangeLogic. That handler writes the returned status, count and score back, flags
 * skins and syncs coin and diamond totals, then plays reward animations on panels found two
 * parents up. Awake must run before either init method, because both write to the components it
 * caches.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExchangeItem : MonoBehaviour
{

	private UILabel itemDesc;

	private UISprite itemSprite;

	private UISprite needItemSprite;

	private UIButton sureButton;

	private GameObject canExchange;

	private GameObject unableExchange;

	private GameObject lightBg;

	private UILabel priceLabel;

	private UILabel limitLabel;

	/// <summary>
	/// Exchange definition looked up from the exchange id; it supplies the price, the offered
	/// amount and the limit, and every later method reads it without a null check.
	/// </summary>
	public ExChangeShipDicItem dicItem;

	/// <summary>
	/// Dictionary entry for the prop handed out (dicItem.propId); its propType selects the skin and
	/// piece branches throughout.
	/// </summary>
	public PropDicItem goodsItem;

	/// <summary>
	/// Dictionary entry for the prop paid (dicItem.exchangePropId); only its sprite is used.
	/// </summary>
	public PropDicItem needItem;

	/// <summary>
	/// Source row stored only by Init; InitNew leaves this field as it was.
	/// </summary>
	public DoubleEggActivityVarDataItem varItem = new DoubleEggActivityVarDataItem();
	/// <summary>
	/// Per-row status and count read by Refresh and RefreshSureButton; both init methods replace
	/// it, and ExchangeLogic updates it after a successful exchange.
	/// </summary>
	public AllActivityExchangeItem aaeItem = new AllActivityExchangeItem();

	/// <summary>
	/// Background sprite behind the description; both init methods look it up and reskin it per
	/// activity.
	/// </summary>
	public UISprite propLbTitle;

	/// <summary>
	/// Component lookups run here so the cached fields exist before InitNew or Init write to them.
	/// </summary>
	private void Awake()
	{
		this.InitComponnent();
	}

	public void InitNew(AllActivityExchangeItem varDataItem)
	{
		// Unlike Init, the given item is stored directly instead of being copied field by field
		// into a new object.
		this.aaeItem = varDataItem;
		this.dicItem = Singleton<ExChangeShipDicDataManager>.Instance.GetExChangeDicItemOfId(this.aaeItem.exchangeId);
		this.goodsItem = Singleton<PropDicDataManager>.Instance.getPropDicItemOfKey(this.dicItem.propId);
		this.needItem = Singleton<PropDicDataManager>.Instance.getPropDicItemOfKey(this.dicItem.exchangePropId);
		// The glow background is shown only when the offered prop's name equals the literal.
		this.lightBg.SetActive(this.goodsItem.propName == "扭蛋币");
		// The text is the amount, then 'x', then localized text keyed 'exchange_item_' plus the
		// prop id; for example propNum 3 and propId 12 give '3x' followed by the text for
		// exchange_item_12.
		this.itemDesc.text = this.dicItem.propNum.ToString() + "x" + Singleton<LanguageManager>.Instance.getLanguageByTID("exchange_item_" + this.dicItem.propId.ToString());
		GzLoadAtlasManager.Instance.SetAtlasAndSprite(this.itemSprite, "heroHead", this.goodsItem.propSprite, string.Empty);
		// MakePixelPerfect sizes the sprite to its native size; the egg-coin branch below then
		// overrides that with 100 by 100, so these two steps must stay in this order.
		this.itemSprite.MakePixelPerfect();
		GzLoadAtlasManager.Instance.SetAtlasAndSprite(this.needItemSprite, "heroHead", this.needItem.propSprite, string.Empty);
		this.priceLabel.text = "x" + this.dicItem.exchangePropNum.ToString();
		if (this.goodsItem.isEggCoin())
		{
			this.itemSprite.SetDimensions(100, 100);
		}
		// Refresh needs aaeItem, dicItem and goodsItem, which are all assigned above.
		this.Refresh(null);
		propLbTitle = this.transform.Find("ItemDesc/itemBg").GetComponent<UISprite>();
		// Activity 1 gets the weekend bubble and every other nonzero id, including 2, 3 and 5,
		// gets double_pao; id 0 keeps the prefab's sprite.
		if (ActivityConstant.CurChooseActivityId == 2)
		{
			propLbTitle.spriteName = "double_pao";
		}
		else if (ActivityConstant.CurChooseActivityId == 1)
		{
			propLbTitle.spriteName = "weekend_pao";
		}
		else if (ActivityConstant.CurChooseActivityId == 3)
		{
			propLbTitle.spriteName = "double_pao";
		}
		else if (ActivityConstant.CurChooseActivityId == 5)
		{
			propLbTitle.spriteName = "double_pao";
		}
		else if (ActivityConstant.CurChooseActivityId != 0)
		{
			propLbTitle.spriteName = "double_pao";
		}
    }

	/// <summary>
	/// Binds from a DoubleEggActivityVarDataItem; its id, status and count are copied into aaeItem,
	/// which Refresh and RefreshSureButton read.
	/// </summary>
	public void Init(DoubleEggActivityVarDataItem varDataItem)
	{
		this.varItem = varDataItem;
		// A new AllActivityExchangeItem is built so that Refresh and ExchangeLogic work on the
		// same shape whichever init method ran.
		this.aaeItem = new AllActivityExchangeItem();
		this.aaeItem.exchangeId = this.varItem.exChangeId;
		this.aaeItem.exchangeStatus = this.varItem.exChangeSta;
		this.aaeItem.exchangeNum = this.varItem.exchangedNum;
		this.dicItem = Singleton<ExChangeShipDicDataManager>.Instance.GetExChangeDicItemOfId(this.varItem.exChangeId);
		this.goodsItem = Singleton<PropDicDataManager>.Instance.getPropDicItemOfKey(this.dicItem.propId);
		this.needItem = Singleton<PropDicDataManager>.Instance.getPropDicItemOfKey(this.dicItem.exchangePropId);
		this.lightBg.SetActive(this.goodsItem.propName == "扭蛋币");
		this.itemDesc.text = this.dicItem.propNum.ToString() + "x" + Singleton<LanguageManager>.Instance.getLanguageByTID("exchange_item_" + this.dicItem.propId.ToString());
		GzLoadAtlasManager.Instance.SetAtlasAndSprite(this.itemSprite, "heroHead", this.goodsItem.propSprite, string.Empty);
		this.itemSprite.MakePixelPerfect();
		GzLoadAtlasManager.Instance.SetAtlasAndSprite(this.needItemSprite, "heroHead", this.needItem.propSprite, string.Empty);
		this.priceLabel.text = "x" + this.dicItem.exchangePropNum.ToString();
		if (this.goodsItem.isEggCoin())
		{
			this.itemSprite.SetDimensions(100, 100);
		}
		this.Refresh(null);
		propLbTitle = this.transform.Find("ItemDesc/itemBg").GetComponent<UISprite>();
		// Here only ids 2 and 1 change the title sprite; any other id keeps the prefab's sprite.
		if (ActivityConstant.CurChooseActivityId == 2)
		{
			propLbTitle.spriteName = "double_pao";
		}
		else if (ActivityConstant.CurChooseActivityId == 1)
		{
			propLbTitle.spriteName = "weekend_pao";
		}
	}

	/// <summary>
	/// Every path is relative to this row's prefab; if a child is renamed, Find returns null and
	/// the chained call throws.
	/// </summary>
	private void InitComponnent()
	{
		this.itemDesc = this.transform.Find("ItemDesc").GetComponent<UILabel>();
		this.itemSprite = this.transform.Find("Sprite").GetComponent<UISprite>();
		this.priceLabel = this.transform.Find("SureButton/CanExchange/PriceLabel").GetComponent<UILabel>();
		this.limitLabel = this.transform.Find("LimitLabel").GetComponent<UILabel>();
		this.sureButton = this.transform.Find("SureButton").GetComponent<UIButton>();
		this.canExchange = this.sureButton.transform.Find("CanExchange").gameObject;
		this.unableExchange = this.sureButton.transform.Find("UnableExchange").gameObject;
		// The label for the unavailable state is set once here because its text is the same for
		// every row.
		this.unableExchange.transform.Find("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("have_exchanged");
		this.needItemSprite = this.canExchange.transform.Find("needItem").GetComponent<UISprite>();
		this.lightBg = this.transform.Find("LightBg").gameObject;
		// Assigning, rather than adding, replaces any earlier onClick delegate on this listener.
		UIEventListener.Get(this.sureButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.CLickLogic);
	}

	public void RefreshPanel(int exchageId)
	{
	}

	public void CLickLogic(GameObject go)
	{
		// The current activity's score must be at least the price: score 40 against an
		// exchangePropNum of 50 shows the cannt_change tip and sends nothing, while a score of 50
		// sends the request.
		if (Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(ActivityConstant.CurChooseActivityId).score < this.dicItem.exchangePropNum)
		{
			// The tip's y offset is a fifth of GameConfigs.height, e.g. 144 for a height of 720.
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("cannt_change"), new Vector3(0f, (float)GameConfigs.height / 10f * 2f, 0f), false);
		}
		else
		{
			// The loading overlay stays up until ExchangeLogic hides it as its first step.
			UIManager.showLoading(true, true);
			JsonObject jsonObject = new JsonObject();
			jsonObject.encode("user", Singleton<UserDataManager>.Instance.UserId);
			jsonObject.encode("exchangeId", this.dicItem.itemId);
			jsonObject.encode("activityId", ActivityConstant.CurChooseActivityId);
			// The request carries the user, the definition's itemId and the current activity id;
			// the reply is delivered to ExchangeLogic.
			string text = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Exchange_Prop, jsonObject, string.Empty, new NetManager.EventHandler(this.ExchangeLogic));
		}
	}

	/// <summary>
	/// A top-level code of -1005, or an inner data.code other than 1, shows the change_failed tip;
	/// a null parse only logs. On success the row, the activity score, skin flags and currency
	/// totals are updated before the reward effects play.
	/// </summary>
	public void ExchangeLogic(NetData netData)
	{
		UIManager.showLoading(false, true);
		DouActivityExchangePropDataBase douActivityExchangePropDataBase = LitJson.JsonMapper.ToObject<DouActivityExchangePropDataBase>(netData._data);
		if (douActivityExchangePropDataBase != null && douActivityExchangePropDataBase.code == -1005)
		{
			Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("change_failed"), new Vector3(0f, (float)GameConfigs.height / 10f * 2f, 0f), false);
		}
		else if (douActivityExchangePropDataBase != null)
		{
			if (douActivityExchangePropDataBase.data == null)
			{
				Debugger.LogError("data.datadata.datadata.datadata.datadata.data== null");
			}
			if (douActivityExchangePropDataBase.data != null)
			{
				if (douActivityExchangePropDataBase.data.code == 1)
				{
					// num is the server's exchange id and is used only to build the analytics
					// event content.
					int num = douActivityExchangePropDataBase.data.exchangeId;
					this.aaeItem.exchangeStatus = douActivityExchangePropDataBase.data.exchangeStatus;
					this.aaeItem.exchangeNum = douActivityExchangePropDataBase.data.totalNum;
					// Each nonzero activity id copies curScore into that activity's record, so the
					// next click's score check uses the server's value; only the analytics event
					// name differs per id, and id 0 does neither.
					if (douActivityExchangePropDataBase.data.activityId == 2)
					{
						Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(douActivityExchangePropDataBase.data.activityId).score = douActivityExchangePropDataBase.data.curScore;
						GzTK.TKEventOfValue(GzTK.TKE_1220_CHRISMAS_ITEM_CLICK, Singleton<ExChangeShipDicDataManager>.Instance.getExchangeEventContent(num));
					}
					else if (douActivityExchangePropDataBase.data.activityId == 1)
					{
						Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(douActivityExchangePropDataBase.data.activityId).score = douActivityExchangePropDataBase.data.curScore;
						GzTK.TKEventOfValue(GzTK.TKE_1220_WEEKEND_ITEM_CLICK, Singleton<ExChangeShipDicDataManager>.Instance.getExchangeEventContent(num));
					}
					else if (douActivityExchangePropDataBase.data.activityId == 3)
					{
						Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(douActivityExchangePropDataBase.data.activityId).score = douActivityExchangePropDataBase.data.curScore;
						GzTK.TKEventOfValue("TKE_1220_NEW_YEAR_ITEM_CLICK", Singleton<ExChangeShipDicDataManager>.Instance.getExchangeEventContent(num));
					}
					else if (douActivityExchangePropDataBase.data.activityId == 5)
					{
						Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(douActivityExchangePropDataBase.data.activityId).score = douActivityExchangePropDataBase.data.curScore;
						GzTK.TKEventOfValue("TKE_1220_FIVE_ONE_ITEM_CLICK", Singleton<ExChangeShipDicDataManager>.Instance.getExchangeEventContent(num));
					}
					else if (douActivityExchangePropDataBase.data.activityId != 0)
					{
						Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(douActivityExchangePropDataBase.data.activityId).score = douActivityExchangePropDataBase.data.curScore;
						GzTK.TKEventOfValue("TKE_ACTIVITY_ITEM_CLICK_" + douActivityExchangePropDataBase.data.activityId, Singleton<ExChangeShipDicDataManager>.Instance.getExchangeEventContent(num));
					}
					// These skin flags read the local prop count before InitDataFromHttp40 is
					// called with finalValue. For a piece (type 4) the skin is flagged new if no
					// count was held or the count was below pieceNum (e.g. 7 held against a
					// pieceNum of 10); for a whole skin (type 6) it is flagged if not yet
					// unlocked.
					if (this.goodsItem.propType == 4)
					{
						PropVarDataItem propVarDataItemOfPropId = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(this.goodsItem.propId);
						if (propVarDataItemOfPropId == null)
						{
							Singleton<HeroSkinManager>.Instance.SetHeroSkinNew(Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItemOfPieceId(this.goodsItem.propId).skinId);
						}
						else
						{
							int pieceNum = Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItemOfPieceId(this.goodsItem.propId).pieceNum;
							if (propVarDataItemOfPropId.propNum < pieceNum)
							{
								Singleton<HeroSkinManager>.Instance.SetHeroSkinNew(Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItemOfPieceId(this.goodsItem.propId).skinId);
							}
						}
					}
					else if (this.goodsItem.propType == 6 && !Singleton<UserDataManager>.Instance.getIsUnlockSkinId(this.goodsItem.propId))
					{
						Singleton<HeroSkinManager>.Instance.SetHeroSkinNew(this.goodsItem.propId);
					}
					// The list returned for finalValue is what the 401 and 402 checks below
					// search.
					List<PropVarDataItem> list = Singleton<PropVarDataManger>.Instance.InitDataFromHttp40(douActivityExchangePropDataBase.data.finalValue);
					// Refresh comes after aaeItem was updated, so the button and limit label show
					// the new status and count.
					this.Refresh(null);
					EventDispatcher.instance.InvokeEvent(EventNameList.eEventActivityScore, null);
					// Prop 401 is mirrored into CoinNum and 402 into DiamondNum; the refresh event
					// and animation fire only when the number changed, so coins going from 500 to
					// 500 trigger nothing.
					if (this.findChangeDataById(list, 401))
					{
						PropVarDataItem propVarDataItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(401);
						if (propVarDataItem != null && propVarDataItem.propNum != Singleton<UserDataManager>.Instance.CoinNum)
						{
							Singleton<UserDataManager>.Instance.CoinNum = propVarDataItem.propNum;
							EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond, null);
							this.PlayDiamondAnim(401);
						}
					}
					if (this.findChangeDataById(list, 402))
					{
						PropVarDataItem propVarDataItem2 = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(402);
						if (propVarDataItem2 != null && propVarDataItem2.propNum != Singleton<UserDataManager>.Instance.DiamondNum)
						{
							Singleton<UserDataManager>.Instance.DiamondNum = propVarDataItem2.propNum;
							EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond, null);
							this.PlayDiamondAnim(402);
						}
					}
					// changeValue lists what this exchange granted; each entry gets its reward
					// effect, and a granted whole skin (type 6) with a nonzero id is marked
					// unlocked.
					List<PropVarDataItem> propItemsFromPropStr = Singleton<PropVarDataManger>.Instance.GetPropItemsFromPropStr(douActivityExchangePropDataBase.data.changeValue);
					for (int i = 0; i < propItemsFromPropStr.Count; i++)
					{
						PropVarDataItem propVarDataItem3 = propItemsFromPropStr[i];
						this.ShowHeroOrEggEffect(propVarDataItem3);
						PropDicItem propDicItem = propVarDataItem3.GetPropDicItem();
						if (propDicItem.propType == 6)
						{
							int skinId = propVarDataItem3.propId;
							if (skinId != 0)
							{
								Debugger.LogError("vardItem.propIdvardItem.propId=====" + propVarDataItem3.propId.ToString());
								Singleton<UserDataManager>.Instance.setUnlockSkinId(skinId, true);
							}
						}
					}
				}
				else
				{
					Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("change_failed"), new Vector3(0f, (float)GameConfigs.height / 10f * 2f, 0f), false);
				}
			}
		}
		else
		{
			Debugger.LogError("兑换失败");
		}
	}

	/// <summary>
	/// Called by name through Invoke from ShowHeroOrEggEffect 0.3 seconds after a skin reward
	/// starts.
	/// </summary>
	public void ShowHeroSp()
	{
		UISprite component = this.transform.parent.parent.Find("getHeroEffecrPanel/heroSp").GetComponent<UISprite>();
		component.gameObject.SetActive(true);
	}

	/// <summary>
	/// Called by name through Invoke 0.5 seconds after a '+N' count is shown, to clear it.
	/// </summary>
	public void SetPieceNumTextNull()
	{
		UILabel component = this.transform.parent.parent.Find("getHeroEffecrPanel/skin_piece_num").GetComponent<UILabel>();
		component.text = string.Empty;
	}
	/// <summary>
	/// Plays the reward fly-out on getHeroEffecrPanel two parents up. Type 6 loads the playerSkins
	/// atlas at 202 by 290, and types 5 and 4 use heroHead at 156 by 156; any other type leaves the
	/// atlas null and shows nothing.
	/// </summary>
	public void ShowHeroOrEggEffect(PropVarDataItem varDataItem)
	{
		UISprite sp = this.transform.parent.parent.Find("getHeroEffecrPanel/heroSp").GetComponent<UISprite>();
		UILabel component = this.transform.parent.parent.Find("getHeroEffecrPanel/skin_piece_num").GetComponent<UILabel>();
		UIAtlas uIAtlas = null;
		if (varDataItem.GetPropDicItem().propType == 6)
		{
			uIAtlas = (Resources.Load("playerSkins", typeof(UIAtlas)) as UIAtlas);
			sp.SetDimensions(202, 290);
			this.transform.parent.parent.Find("getHeroEffecrPanel/Hecheng").gameObject.SetActive(true);
			component.text = string.Empty;
			base.Invoke("ShowHeroSp", 0.3f);
			this.transform.parent.parent.Find("getHeroEffecrPanel/skin").gameObject.SetActive(true);
			this.transform.parent.parent.Find("getHeroEffecrPanel/eggActivityBtn").gameObject.SetActive(false);
		}
		else if (varDataItem.GetPropDicItem().propType == 5)
		{
			// The count shows '+N' only when more than one arrives: 3 pieces show '+3' for half a
			// second, and a single piece shows no count.
			if (varDataItem.propNum > 1)
			{
				component.text = "+" + varDataItem.propNum;
				base.Invoke("SetPieceNumTextNull", 0.5f);
			}
			else
			{
				component.text = string.Empty;
			}
			uIAtlas = LuaFramework.Util.LoadAtlas("heroHead");
			sp.SetDimensions(156, 156);
			sp.gameObject.SetActive(true);
			this.transform.parent.parent.Find("getHeroEffecrPanel/Hecheng").gameObject.SetActive(false);
			this.transform.parent.parent.Find("getHeroEffecrPanel/skin").gameObject.SetActive(false);
			this.transform.parent.parent.Find("getHeroEffecrPanel/eggActivityBtn").gameObject.SetActive(true);
		}
		else if (varDataItem.GetPropDicItem().propType == 4)
		{
			if (varDataItem.propNum > 1)
			{
				component.text = "+" + varDataItem.propNum;
				base.Invoke("SetPieceNumTextNull", 0.5f);
			}
			else
			{
				component.text = string.Empty;
			}
			sp.gameObject.SetActive(true);
			uIAtlas = LuaFramework.Util.LoadAtlas("heroHead");
			sp.SetDimensions(156, 156);
			this.transform.parent.parent.Find("getHeroEffecrPanel/Hecheng").gameObject.SetActive(false);
			this.transform.parent.parent.Find("getHeroEffecrPanel/skin").gameObject.SetActive(true);
			this.transform.parent.parent.Find("getHeroEffecrPanel/eggActivityBtn").gameObject.SetActive(false);
		}
		if (uIAtlas != null)
		{
			this.transform.parent.parent.Find("getHeroEffecrPanel").gameObject.SetActive(true);
			sp.atlas = uIAtlas;
			sp.spriteName = varDataItem.GetPropDicItem().propSprite;
			// Rotation, position and scale tweens are added new on each call, each lasting 0.5
			// seconds; the 1800-degree turn is five full rotations. Skins start after 2.5 seconds
			// and other types after 0.5 seconds.
			TweenRotation tss = sp.gameObject.AddComponent<TweenRotation>();
			tss.from = new Vector3(0f, 0f, 0f);
			tss.to = new Vector3(0f, 0f, 1800f);
			tss.duration = 0.5f;
			if (varDataItem.GetPropDicItem().propType == 6)
			{
				tss.delay = 2.5f;
			}
			else
			{
				tss.delay = 0.5f;
			}
			tss.PlayForward();
			TweenPosition t = sp.gameObject.AddComponent<TweenPosition>();
			// Type 5 flies from (614, -93) to x 1034 and the other types to x 1134, both ending at
			// y -439.
			t.from = new Vector3(614f, -93f, 0f);
			if (varDataItem.GetPropDicItem().propType == 5)
			{
				t.to = new Vector3(1034f, -439f, 0f);
			}
			else
			{
				t.to = new Vector3(1134f, -439f, 0f);
			}
			t.duration = 0.5f;
			if (varDataItem.GetPropDicItem().propType == 6)
			{
				t.delay = 2.5f;
			}
			else
			{
				t.delay = 0.5f;
			}
			t.PlayForward();
			TweenScale ts = sp.gameObject.AddComponent<TweenScale>();
			ts.from = new Vector3(1f, 1f, 1f);
			ts.to = new Vector3(0f, 0f, 0f);
			ts.duration = 0.5f;
			if (varDataItem.GetPropDicItem().propType == 6)
			{
				ts.delay = 2.5f;
			}
			else
			{
				ts.delay = 0.5f;
			}
			ts.PlayForward();
			// When the scale tween finishes, the panel is hidden, the sprite's scale, position and
			// rotation return to their start values, and the three tweens are destroyed so the
			// next call adds its own set.
			EventDelegate.Add(ts.onFinished, delegate
			{
				this.transform.parent.parent.Find("getHeroEffecrPanel").gameObject.SetActive(false);
				sp.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
				sp.gameObject.transform.localPosition = new Vector3(614f, -93f, 0f);
				sp.gameObject.transform.eulerAngles = new Vector3(0f, 0f, 0f);
				UnityEngine.Object.Destroy(tss);
				UnityEngine.Object.Destroy(ts);
				UnityEngine.Object.Destroy(t);
				sp.gameObject.SetActive(false);
			});
		}
	}

	/// <summary>
	/// Spawns the burst prefab under thiseffectGo and aims each child at the home counter sprite:
	/// 402 uses the diamond prefab with gem4, and 401 the gold prefab with coin4. ExchangeLogic
	/// passes only these two ids.
	/// </summary>
	private void PlayDiamondAnim(int PropId)
	{
		this.transform.parent.parent.Find("thiseffectGo").gameObject.SetActive(true);
		Transform target = null;
		string str = string.Empty;
		if (PropId == 402)
		{
			target = base.gameObject.transform.parent.parent.Find("home_diamond/diamond_sprite");
			str = "prefab/Animator/diamond_ani";
			this.transform.parent.parent.Find("thiseffectGo/coinSp").GetComponent<UISprite>().spriteName = "gem4";
		}
		else if (PropId == 401)
		{
			target = base.gameObject.transform.parent.parent.Find("home_gold/gold_sprite");
			str = "prefab/Animator/gold_ani";
			this.transform.parent.parent.Find("thiseffectGo/coinSp").GetComponent<UISprite>().spriteName = "coin4";
		}
		GameObject gameObject = NGUITools.AddChild(this.transform.parent.parent.Find("thiseffectGo").gameObject, Resources.Load(str) as GameObject);
		gameObject.transform.localPosition = Vector3.zero;
		for (int i = 0; i < gameObject.transform.childCount; i++)
		{
			GameObject diamondObj = gameObject.transform.GetChild(i).gameObject;
			diamondObj.SetActive(true);
			TweenTransform component = diamondObj.GetComponent<TweenTransform>();
			TweenAlpha component2 = diamondObj.GetComponent<TweenAlpha>();
			// Each child flies to the counter and destroys itself when its tween finishes; the
			// whole instance is destroyed after 1 second in any case.
			component.to = target;
			if (component2)
			{
				component2.ResetToBeginning();
				component2.PlayForward();
			}
			EventDelegate.Add(component.onFinished, delegate
			{
				UnityEngine.Object.Destroy(diamondObj);
			});
		}
		UnityEngine.Object.Destroy(gameObject, 1f);
		// After 1 second, RefreshCoinAndDiamondNum hides thiseffectGo and raises the activity
		// panel's currency refresh event.
		base.Invoke("RefreshCoinAndDiamondNum", 1f);
	}

	public void RefreshCoinAndDiamondNum()
	{
		this.transform.parent.parent.Find("thiseffectGo").gameObject.SetActive(false);
		EventDispatcher.instance.InvokeEvent(EventNameList.eEventActivityPanelDiamondAndGoldRefresh, null);
	}

	/// <summary>
	/// Sets the button state, then the limit label: limitType 1 prefixes the everyday text,
	/// otherwise activity 1 prefixes the weekly text, and anything else shows the bare count over
	/// the limit, e.g. '2/5'.
	/// </summary>
	public void Refresh(GameObject obj = null)
	{
		this.RefreshSureButton();
		if (this.dicItem.limitType == 1)
		{
			this.limitLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("everyday") + this.aaeItem.exchangeNum.ToString() + "/" + this.dicItem.limitNum.ToString();
		}
		else if (ActivityConstant.CurChooseActivityId == 1)
		{
			this.limitLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weekly") + this.aaeItem.exchangeNum.ToString() + "/" + this.dicItem.limitNum.ToString();
		}
		else
		{
			this.limitLabel.text = this.aaeItem.exchangeNum.ToString() + "/" + this.dicItem.limitNum.ToString();
		}
		// The piece marker on the item sprite is shown only for type 4 goods.
		if (this.goodsItem.propType == 4)
		{
			this.itemSprite.transform.Find("pieceSp").gameObject.SetActive(true);
		}
		else
		{
			this.itemSprite.transform.Find("pieceSp").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Status 1 is exchangeable unless the skin it grants is already unlocked: for a piece, the
	/// skin that piece belongs to, and for a whole skin, its own id. Any other status disables the
	/// button.
	/// </summary>
	private void RefreshSureButton()
	{
		int exchangeStatus = 0;
		exchangeStatus = this.aaeItem.exchangeStatus;
		if (exchangeStatus == 1)
		{
			if (this.goodsItem.propType == 4 && Singleton<UserDataManager>.Instance.getIsUnlockSkinId(Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItemOfPieceId(this.goodsItem.propId).skinId))
			{
				this.ChangeToUnableExchange();
			}
			else if (this.goodsItem.propType == 6 && Singleton<UserDataManager>.Instance.getIsUnlockSkinId(this.goodsItem.propId))
			{
				this.ChangeToUnableExchange();
			}
			else
			{
				this.ChangeToCanExchange();
			}
		}
		else
		{
			this.ChangeToUnableExchange();
		}
	}

	public void ChangeToCanExchange()
	{
		this.sureButton.gameObject.GetComponent<BoxCollider>().enabled = true;
		this.sureButton.GetComponent<UISprite>().enabled = true;
		this.canExchange.SetActive(true);
		this.unableExchange.SetActive(false);
		this.limitLabel.gameObject.SetActive(true);
	}

	/// <summary>
	/// Opposite of ChangeToCanExchange: turning off the collider blocks further clicks, and the
	/// limit label is hidden.
	/// </summary>
	public void ChangeToUnableExchange()
	{
		this.sureButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		this.sureButton.GetComponent<UISprite>().enabled = false;
		this.canExchange.SetActive(false);
		this.unableExchange.SetActive(true);
		this.limitLabel.gameObject.SetActive(false);
	}

	/// <summary>
	/// Linear scan by prop id; an empty list returns false.
	/// </summary>
	public bool findChangeDataById(List<PropVarDataItem> changeData, int propId)
	{
		foreach (PropVarDataItem current in changeData)
		{
			if (current.propId == propId)
			{
				return true;
			}
		}
		return false;
	}
}
