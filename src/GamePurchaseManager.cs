/*
 * Handles the results of in-app payments and store price lookups that arrive as JSON strings, and
 * opens the "not enough gems/coins" prompts that lead into the store. payCallback reads a numeric
 * status, updates the user's diamond balance, first-charge state and card state, and passes a
 * successful purchase to whichever purchase panel is on top of the UI stack. sendPurchaseInfo
 * sends a product-to-price map built by parsePurchaseJson to that same top panel. reportDimondById
 * works out the diamond gain from the balance held before the new count is stored, so callers must
 * report first and assign afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using LuaFramework;


public class GamePurchaseManager {
	#region 常量

	/// <summary>
	/// Values of the "status" field read by payCallback; the 1xx codes are success variants and the
	/// 2xx codes are failures, and any status not listed here falls through the switch with no tip.
	/// </summary>
	private const int PAY_SUCESSED = 100; //购买成功
	private const int PAY_SUCESSED_RECOVERY = 101; //充值成功
	private const int PAY_SUCESSED_NOCONSUME = 102; //充值成功,无法消耗物品
	private const int PAY_FAILED = 200; //购买失败
	private const int PAY_FAILED_NETERROR = 201; //网络连接失败
	private const int PAY_FAILED_SEVERERROR = 202; //服务器拒绝
	private const int PAY_FAILED_DATAERROR = 203; //失败,信息错误
	private const int PAY_FAILED_CANCEL = 204; //取消购买
	private const int PAY_FAILED_HAS_REMAIN_ORDER = 205; //有剩余物品
	private const int PAY_FAILED_NO_SUPPORT = 400; //设备不支持

	#endregion

	#region 支付

	static CommonTips.ClickEventHandler tipsCallBack1;
	static CommonTips.ClickEventHandler tipsCallBack2;
	static CommonTips.ClickEventHandler tipsCallBack3;

	/// <summary>
	/// Holds the last string given to sendPurchaseInfo, including an empty one, before that method
	/// validates or parses it.
	/// </summary>
	public static string curPurchaseinfo = string.Empty;
	/// <summary>
	/// Parses the payment result JSON and acts on its status. If arg is empty, only the loading
	/// overlay is hidden. If the "status" key is missing, the network-failure tip is shown. The
	/// data-error status shows a modal and returns early; every other path ends in the toast below,
	/// which is skipped when tips stays null (no-consume, unsupported, unknown status).
	/// </summary>
	public static void payCallback (string arg) {
        BuyHeroActivitiesDataManager.DebugLog("payCallback", arg);
		Debugger.Log("payCallback: " + arg);
        //按钮频繁点击的导致页面黑条 
        UIManager.showLoading(false, true);
		// The tip text that each case picks; it is shown once as a toast at the end of the method.
		string tips = null;
		if(!string.IsNullOrEmpty(arg)) {
			JsonData data = JsonMapper.ToObject(arg);
			if(data.ContainsKey("status")) {
				int status = (int)data["status"];
				switch(status) {

				case PAY_SUCESSED: {
					// -1 marks a missing "count", so the no-panel fallback below neither sets the
					// balance nor shows the success tip.
					int goldCount = -1;
					if(data.ContainsKey("count")){
						goldCount = (int)data["count"];
					}
					string productId = null;
					string orderId = null;
					//service数据复用 用户缓存的diamond数据
					if(data.ContainsKey("productId") && data.ContainsKey("orderId")) {
						productId = data["productId"].ToString();
						orderId = data["orderId"].ToString();
					}
					//统计diamond商品 产生次数;
					GzTK.payBuyOfProductId (orderId, productId);

                    // Both ids are required for any reward handling; without them the purchase is
                    // reported to the user as a network failure.
                    if (!string.IsNullOrEmpty(productId) && !string.IsNullOrEmpty(orderId))
                    {
                        // Calls the named function on the Lua side through LuaFramework, passing
                        // the product id.
                        Util.CallMethod("HeadBorderDataManager", "RechargeSuccessCallBack", productId);
                        GameObject ui = UIManager.GetUI(UIType.UI_DiamondStore);
                        // Only the panel on top of the UI stack receives the result, so an open
                        // diamond store that is covered by another panel falls through to the else
                        // branch.
                        if (UIManager.GetStackTopUIType() == UIType.UI_DiamondStore && ui != null)
                        {
                            StorePanelManager storePanel = ui.GetComponent<StorePanelManager>();
                            storePanel.PurchaseDiamondSuccess(productId, goldCount, true, orderId);
                            // HasFirstCharge is read here before the first-charge block below sets
                            // it, so the store sees the state from before this purchase.
                            storePanel.setFirstChargeFlag(!Singleton<UserDataManager>.Instance.HasFirstCharge);
                        } else if (UIManager.GetStackTopUIType() == UIType.UI_OneDollarPanel)
                        {
                            GameObject oneDollarPanel = UIManager.GetUI(UIType.UI_OneDollarPanel);
                            if (oneDollarPanel != null)
                            {
                                oneDollarPanel.GetComponent<UIOneDollarPanel>().OnPurchaseSuccess(productId, goldCount, true);
                            }
                        } else if (UIManager.GetStackTopUIType() == UIType.UI_BuyHeroPanel)
                        {
                            GameObject buyHeroPanel = UIManager.GetUI(UIType.UI_BuyHeroPanel);
                            if (buyHeroPanel != null)
                            {
                                buyHeroPanel.GetComponent<UIBuyHeroPanel>().OnPurchaseSuccess(productId);
                            }
                        }
                        else if (UIManager.GetStackTopUIType() == UIType.UI_BuyHeroActivities)
                        {
                            Singleton<BuyHeroActivitiesDataManager>.Instance.OnPurchaseSuccess(productId);
                        }
                        else if (UIManager.GetStackTopUIType() == UIType.UI_NewPlayerPanel)
                        {
                            GameObject newPlayerPanel = UIManager.GetUI(UIType.UI_NewPlayerPanel);
                            if (newPlayerPanel != null)
                            {
                                newPlayerPanel.GetComponent<ViewNewPlayerCardPanel>().OnPurchaseSuccess(productId);
                            }
                        }
                        else
                        {
                            // This branch is taken when no purchase panel is on top. count is
                            // treated as the new total balance, because it is assigned and not
                            // added.
                            if (goldCount > 0)
                            {
                                tips = "购买钻石成功！";

                                Singleton<UserDataManager>.Instance.DiamondNum = goldCount;
                            }
                        }
                        if (productId == "gold_skins_trial_card")
                        {
                            GzTK.TKEvent(GzTK.TKE_BUY_NEW_CARD);
                        }
                        //如果不是首冲，并且商品是1元夺宝就没有该奖励
                        if (!Singleton<UserDataManager>.Instance.HasFirstCharge && productId != "yiyuan_activity" && productId != "gold_skins_trial_card")
                        {
                            UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_FIRST_PAY_SUCCESS);
                            UmengUtils.m_builder.SendMessageByID(GAEventType.GET_FIRST_PAY_REWARD);
                            Singleton<UserDataManager>.Instance.HasFirstCharge = true;
                            //首充赠送花木兰皮肤
                            Singleton<UserDataManager>.Instance.setUnlockSkinId(Singleton<TempNetData>.Instance.m_nFirstChargeRewardSkinId, true);

                            // Reports a fixed 120 under the first-charge type; reportDimondById
                            // subtracts the same 120 from the count while HasFirstCharge is still
                            // false.
                            InfocUtils.ReportDiamondGet(InfocUtils.DIAMOND_GET_TYPE.DIAMOND_GET_TYPE_FIRST_CHARGE, 120, productId, orderId);
                            //埋点数据
                            if (productId == "diamonds_60")
                            {
                                GzTK.TKEvent(GzTK.TKE_CLICK_6_BUY_FIRSE);
                            }
                            GzTK.TKEventOfValue(GzTK.TKE_FIRST_BUY_PRICE, productId);
                        }
					} else {
						tips = Singleton<LanguageManager>.Instance.getLanguageByTID("check_order_fail_internet");
					}

					break;
				}
				// Restored purchase. Nothing, not even a tip, happens unless "count" is present.
				case PAY_SUCESSED_RECOVERY: {
					//恢复
					if(data.ContainsKey("count")) {
						int goldCount = (int)data["count"];
						//友盟
                        UmengUtils.m_builder.SendMessageByID(GAEventType.PAYMENT_RETURN_SUCCESS, Singleton<UserDataManager>.Instance.UserId.ToString());
						//service数据复用 用户缓存的diamond数据
						string productId = null;
                        string orderId = null;
						// orderId is read only when productId exists, so both stay null together
						// when productId is absent.
						if(data.ContainsKey("productId")) {
							productId = data["productId"].ToString();
                            orderId = data["orderId"].ToString();
						}

                        // Unlike the success case, missing ids do not stop the recovery. They only
                        // skip the Lua callback, and the panel routing below still runs with a
                        // null productId.
                        if (!string.IsNullOrEmpty(productId) && !string.IsNullOrEmpty(orderId))
                        {

                            Util.CallMethod("HeadBorderDataManager", "RechargeSuccessCallBack", productId);
                        }
                        if (UIManager.GetStackTopUIType() == UIType.UI_OneDollarPanel)
                        {
                            GameObject oneDollarPanel = UIManager.GetUI(UIType.UI_OneDollarPanel);
                            if (oneDollarPanel != null)
                            {
                                oneDollarPanel.GetComponent<UIOneDollarPanel>().OnPurchaseSuccess(productId, goldCount, true);
                            }
                        } else if (UIManager.GetStackTopUIType() == UIType.UI_BuyHeroPanel)
                        {
                            GameObject buyHeroPanel = UIManager.GetUI(UIType.UI_BuyHeroPanel);
                            if (buyHeroPanel != null)
                            {
                                buyHeroPanel.GetComponent<UIBuyHeroPanel>().OnPurchaseSuccess(productId);
                            }
                        }
                        else if (UIManager.GetStackTopUIType() == UIType.UI_NewPlayerPanel)
                        {
                            GameObject newPlayerPanel = UIManager.GetUI(UIType.UI_NewPlayerPanel);
                            if (newPlayerPanel != null)
                            {
                                newPlayerPanel.GetComponent<ViewNewPlayerCardPanel>().OnPurchaseSuccess(productId);
                            }
                        }
                        else
                        {
                            // Must come before the balance assignment on the next line.
                            // reportDimondById computes the gain as count minus the current
                            // DiamondNum; for example, a count of 680 over a balance of 500
                            // reports 180 once the first charge is done.
                            GamePurchaseManager.reportDimondById(productId, goldCount, true, orderId);
                            Singleton<UserDataManager>.Instance.DiamondNum = goldCount;
                            GameObject storePanel = UIManager.GetUI(UIType.UI_DiamondStore);
                            // Marks the restored product as bought. Weekly cards get their flag
                            // and counter set; one-time cards get their bit set in the stored
                            // mask.
                            refreshWeekCardDataById(true, productId);
                            if (UIManager.GetStackTopUIType() == UIType.UI_DiamondStore && storePanel != null)
                            {
                                StorePanelManager storePanelManager = storePanel.GetComponent<StorePanelManager>();
                                storePanelManager.refreshDiamondAndCardState();
                                storePanelManager.refreshWeekCardById(productId);
                            }
                        }
                        //恭喜您获得上次未完成充值的钻石（icon）
                        tips = Singleton<LanguageManager>.Instance.getLanguageByTID("check_order_complement_common");
                        if (productId == "gold_skins_trial_card")
                        {
                            GzTK.TKEvent(GzTK.TKE_BUY_NEW_CARD);
                        }
                        //如果不是首冲，并且商品是1元夺宝就没有该奖励
                        if (!Singleton<UserDataManager>.Instance.HasFirstCharge && productId != "yiyuan_activity" && productId != "gold_skins_trial_card")
                        {
                            UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_FIRST_PAY_SUCCESS);
                            UmengUtils.m_builder.SendMessageByID(GAEventType.GET_FIRST_PAY_REWARD);
                            Singleton<UserDataManager>.Instance.HasFirstCharge = true;
                            //首充赠送花木兰皮肤
                            Singleton<UserDataManager>.Instance.setUnlockSkinId(Singleton<TempNetData>.Instance.m_nFirstChargeRewardSkinId, true);
                            //埋点数据
                            if (productId == "diamonds_60")
                            {
                                GzTK.TKEvent(GzTK.TKE_CLICK_6_BUY_FIRSE);
                            }
                            GzTK.TKEventOfValue(GzTK.TKE_FIRST_BUY_PRICE, productId);
                        }
					}
					break;
				}
				// No tip and no state change for this status.
				case PAY_SUCESSED_NOCONSUME: {
					//充值成功,但无法消耗该物品
					break;
				}
				case PAY_FAILED: {
					tips = Singleton<LanguageManager>.Instance.getLanguageByTID("check_order_fail_pay");
                    UmengUtils.m_builder.SendMessageByID(GAEventType.PAYMENT_FAILED, status.ToString());
					break;
				}
				// Network and server rejection share one tip and one analytics event, with the
				// numeric status as the event label.
				case PAY_FAILED_NETERROR:
				case PAY_FAILED_SEVERERROR: {
                    UmengUtils.m_builder.SendMessageByID(GAEventType.PAYMENT_FAILED, status.ToString());
					tips = Singleton<LanguageManager>.Instance.getLanguageByTID("check_order_fail_internet");
					break;
				}
				case PAY_FAILED_CANCEL: {
                    UmengUtils.m_builder.SendMessageByID(GAEventType.PAYMENT_FAILED, status.ToString());
					tips = Singleton<LanguageManager>.Instance.getLanguageByTID("buy_cancel");
					break;
				}
				case PAY_FAILED_HAS_REMAIN_ORDER: {
                    UmengUtils.m_builder.SendMessageByID(GAEventType.PAYMENT_FAILED, status.ToString());
					tips = Singleton<LanguageManager>.Instance.getLanguageByTID("check_lastorder_not_finish");
					break;
				}
				case PAY_FAILED_DATAERROR: {
                    UmengUtils.m_builder.SendMessageByID(GAEventType.PAYMENT_FAILED, status.ToString());
					tips = Singleton<LanguageManager>.Instance.getLanguageByTID("check_order_cheated_overseas");
					//弹出支付数据错误界面
					UIClass commonTipsClass = UIManager.CreateUI(UIType.UI_CommonTips);
					CommonTips commonTips = commonTipsClass.obj.GetComponent<CommonTips>();
					commonTips.SetTips(TipsType.SINGLE_BUTTON, tips, (TpisClickType clickType) => {
						// The centre button pops the dialog, which is the top UI entry at that
						// point.
						if(clickType == TpisClickType.CENTER_BUTTON) {
							UIManager.PopUI();
						}
					});
					string confirmStr = Singleton<LanguageManager>.Instance.getLanguageByTID("button_confirm");
					commonTips.SetSingleButtonText(confirmStr);
					return;
				}
				case PAY_FAILED_NO_SUPPORT: {
					break;
				}
				}
			} else {
				tips = Singleton<LanguageManager>.Instance.getLanguageByTID("check_order_fail_internet");
			}
		}

		if(!string.IsNullOrEmpty(tips)) {
			// The toast is raised to one fifth of GameConfigs.height; for a height of 1280 the y
			// offset is 256.
			Singleton<TipsManager>.Instance.showTipOnce(tips, new Vector3(0, GameConfigs.height/10f*2, 0), false);
		}
	}

	//刷新4个月卡状态
	public static void refreshWeekCardDataById(bool isBuy, string productId) {
		// Null or empty ids change nothing, for both buying and expiry.
		if(productId == null || productId.Equals(string.Empty)) {
			return;
		}

		// For a purchase, weekly cards set their flag to 1 and their remaining counter to 6.
		// One-time cards each own one bit of the stored mask.
		if(isBuy) {
			//购买
			if(productId == "common_weekly_card") {
				Singleton<NativeDataManager>.Instance.setWeekCardCommon(1);
				Singleton<NativeDataManager>.Instance.setWeekCardCommonRemain(6);
			} else if(productId == "senior_weekly_card") {
				Singleton<NativeDataManager>.Instance.setWeekCardAdvance(1);
				Singleton<NativeDataManager>.Instance.setWeekCardAdvanceRemain(6);
			} else {
				// The mask is turned into its binary digits and read back as a decimal number, so
				// adding 1, 10 or 100 sets bit 0, 1 or 2. For example, a stored 5 becomes "101"
				// and then 101; adding 10 gives 111, which is read back as binary 7.
				int resIndex = Singleton<NativeDataManager>.Instance.getWeekCardPerpetual();
				string resString = System.Convert.ToString(resIndex,2);
				resIndex = int.Parse(resString);
				// The ownership checks stop a digit from being added twice, since adding to a
				// digit that is already 1 would produce a 2 and not a set bit.
				if(productId == "break_through_card" && !Singleton<UserDataManager>.Instance.haveBreakThroughCard()) {
					//突破卡
					resIndex += 1;
				} else if(productId == "increase_goldencoins_card" && !Singleton<UserDataManager>.Instance.haveIncreaseGoldencoinsCard()) {
					//钻石增益卡
					resIndex += 10;
				} else if(productId == "increase_luckybox_card" && !Singleton<UserDataManager>.Instance.haveIncreaseLuckyboxCard()) {
					//金币增益卡
					resIndex += 100;
				} else {
					// An unknown product, or a card that is already owned, leaves the mask
					// unwritten.
					return;
				}
				// Reads the decimal digits back as base 2 to get the updated mask.
				int outstate = System.Convert.ToInt32(resIndex.ToString(), 2);
				Singleton<NativeDataManager>.Instance.setWeekCardPerpetual(outstate);
			}
		} else {
			//过期
			if (productId == "common_weekly_card") {
				Singleton<NativeDataManager>.Instance.setWeekCardCommon(0);
			} else if(productId == "senior_weekly_card") {
				Singleton<NativeDataManager>.Instance.setWeekCardAdvance(0);
			}
		}


	}

	//服务端邮件中奖励情况
	public static void sendPurchaseInfo(string purchaseInfo) {
		curPurchaseinfo = purchaseInfo;//记录itme Info

		// The loading overlay is hidden before validation, so it also clears on the empty-input
		// path.
		UIManager.showLoading(false, true);

		// Empty price info opens a blocking error dialog in place of routing prices.
		if(string.IsNullOrEmpty(purchaseInfo)) {
			UIClass ui = UIManager.CreateUI(UIType.UI_CommonTips);
			CommonTips commonTips = ui.obj.GetComponent<CommonTips>();
			string content = Singleton<LanguageManager>.Instance.getLanguageByTID("check_order_fail_iteminfo");
			commonTips.SetTips(TipsType.SINGLE_BUTTON, content, delegate(TpisClickType clickType) {
				//右键返回
				if(clickType == TpisClickType.CENTER_BUTTON) {
					//购买失败 getPrice失败，产生OnDestory方法导致的bug
					UIManager.PopUI();
					// After the dialog is popped, a diamond store that is now on top is also
					// exited, so it is not left open without prices.
					if(UIManager.GetStackTopUIType() == UIType.UI_DiamondStore) {
						GameObject ui_Store = UIManager.GetUI (UIType.UI_DiamondStore);
						StorePanelManager storePanel = ui_Store.GetComponent<StorePanelManager> ();
						storePanel.OnStoreExit();
					}
				}
			});
			string buttonConfirm = Singleton<LanguageManager>.Instance.getLanguageByTID("button_confirm");
			commonTips.SetSingleButtonText(buttonConfirm);
			return;
		}

		//刷新钻石价格
		Dictionary<string, string> parseMap = parsePurchaseJson(purchaseInfo);

		//如果商店在显示后台用来获取数据
		GameObject storePanel1 = UIManager.GetUI(UIType.UI_DiamondStore);
		// Only the diamond-store branch checks parseMap for null. The other panels receive the map
		// as it is, and like payCallback the price map goes only to the panel on top of the stack.
		if (UIManager.GetStackTopUIType() == UIType.UI_DiamondStore && storePanel1 != null && parseMap != null) {
			Debugger.Log ("mora storePanel != null");
			StorePanelManager storePanel = storePanel1.GetComponent<StorePanelManager> ();
			storePanel.setDiamondData (parseMap,3);
		}
		else if (UIManager.GetStackTopUIType() == UIType.UI_BuyHeroPanel) {
			GameObject buyHeroPanel = UIManager.GetUI(UIType.UI_BuyHeroPanel);
			if (buyHeroPanel != null) {
				buyHeroPanel.GetComponent<UIBuyHeroPanel>().SetPriceData(parseMap);
			}
		}
		else if (UIManager.GetStackTopUIType() == UIType.UI_BuyHeroActivities) {
			Singleton<BuyHeroActivitiesDataManager>.Instance.SetPriceData(parseMap);
		}
		else if (UIManager.GetStackTopUIType() == UIType.UI_OneDollarPanel) {
			GameObject oneDollarPanel = UIManager.GetUI(UIType.UI_OneDollarPanel);
			if (oneDollarPanel != null) {
				oneDollarPanel.GetComponent<UIOneDollarPanel>().SetPriceData(parseMap);
			}
		}
		else if (UIManager.GetStackTopUIType() == UIType.UI_NewPlayerPanel) {
			GameObject newPlayerPanel = UIManager.GetUI(UIType.UI_NewPlayerPanel);
			if (newPlayerPanel != null) {
				newPlayerPanel.GetComponent<ViewNewPlayerCardPanel>().SetPriceData(parseMap);
			}
		}
	}

	//getProduct ids for recovery item[goldcoin items]
	public static string getProductIds() {
		List<DiamondItemData> itemList = Singleton<StoreDataManager>.Instance.getDiamondDataList();
		JsonData jstr = new JsonData ();
		foreach (var item in itemList) {
			jstr.Add (item.id);
		}
        //隐藏英雄充钻
        jstr.Add("nyear_hero_1");
        //限时英雄 (皮肤表里 buy 为 4 的英雄)
        foreach (SkinItemConfig skin in LoadSkill.getSkinConfigList()) {
            if (skin.buy == 4) {
                jstr.Add("hero_" + skin.id);
            }
        }
        return jstr.ToJson();
    }

    /// <summary>
    /// 解析购买凭证  for ios 支付
    /// </summary>
    /// <returns>The purchase json.</returns>
    /// <param name="purchaseInfo">Purchase info.</param>
    public static Dictionary<string,string> parsePurchaseJson(string purchaseInfo) {

		JsonData getItem = JsonMapper.ToObject (purchaseInfo);
		Debugger.Log("mora parsePurchaseJson ToObject: " + getItem);

		Dictionary<string,string> mapObject = new Dictionary<string, string> ();

		//遍历items
		for (int i = 0, iMax = getItem.Count ; i < iMax ; i++ ){
			JsonData item = getItem [i];
            // An explicit cast to string, which works only when the JSON value is a string.
            string id = (string)item["productId"];
			mapObject[id] = (string)item["price"];
		}
		return mapObject;
	}

    //跳转到钻石商店并进行充值提示
    public static void GoPurchaseDiamondTips(UIType fromType, object mParam)
    {
            UIClass uiClass = UIManager.CreateUI(UIType.UI_CommonTips);
            CommonTips commonTips = uiClass.obj.GetComponent<CommonTips>();
            string notEnoughDesc = Singleton<LanguageManager>.Instance.getLanguageByTID("gems_not_enough_desc");
            commonTips.SetTips(TipsType.DOUBLE_BUTTON, notEnoughDesc, delegate(TpisClickType clickType) {
                if(clickType == TpisClickType.RIGHT_BUTTON) {
                    Singleton<AudioManager>.Instance.playButton();
                    UIManager.PopUI();
                    if(UIManager.GetStackTopUIType() == UIType.UI_GlodCoinStore) {
                        UIManager.PopUI();
                    }
                    //如果流程上有钻石商店或者金币商店。就用当前的。否者创建钻石
                    if(UIManager.GetUI(UIType.UI_DiamondStore) != null || UIManager.GetUI(UIType.UI_GlodCoinStore) != null) {
                        GameObject go = UIManager.GetUI(UIType.UI_DiamondStore);
                        if(go == null) {
                            go = UIManager.GetUI(UIType.UI_GlodCoinStore);
                        }
                        StorePanelManager storePanel = go.GetComponent<StorePanelManager>();
                        storePanel.SetStoreType(UIType.UI_DiamondStore);
                        storePanel.SetFromType(fromType, mParam);
                    } else {
                        UIClass diamondStoreClass = UIManager.CreateUI(UIType.UI_DiamondStore);
                        if (diamondStoreClass==null)
                        {
                            // If the diamond store cannot be created, the coin store is created as
                            // a fallback. The type is not switched on this path, so it keeps
                            // whatever type the created panel starts with.
                            diamondStoreClass=UIManager.CreateUI(UIType.UI_GlodCoinStore);
                        }
                        StorePanelManager storePanel = diamondStoreClass.obj.GetComponent<StorePanelManager>();
                        storePanel.SetFromType(fromType, mParam);
                    }
                } else if(clickType == TpisClickType.LEFT_BUTTON) {
                    UIManager.PopUI();
                }
            });
            string confirm = Singleton<LanguageManager>.Instance.getLanguageByTID("not_enough_button_buy");
            string cancel = Singleton<LanguageManager>.Instance.getLanguageByTID("button_cancel");
            // Cancel is passed first and confirm second, which matches the left and right buttons
            // handled in the callback above.
            commonTips.SetDoubleButtonText(cancel, confirm);
    }

    //跳转到钻石商店并进行充值提示
    public static void GoPurchaseCoinTips() {
        UIClass uiClass = UIManager.CreateUI(UIType.UI_CommonTips);
        CommonTips commonTips = uiClass.obj.GetComponent<CommonTips>();
        string notEnoughDesc = Singleton<LanguageManager>.Instance.getLanguageByTID("coins_not_enough_desc");
        commonTips.SetTips(TipsType.DOUBLE_BUTTON, notEnoughDesc, delegate(TpisClickType clickType) {
            if(clickType == TpisClickType.RIGHT_BUTTON) {
                Singleton<AudioManager>.Instance.playButton();
                UIClass diamondStoreClass = UIManager.CreateUI(UIType.UI_DiamondStore);
                StorePanelManager storePanel = diamondStoreClass.obj.GetComponent<StorePanelManager>();
                storePanel.SetStoreType(UIType.UI_GlodCoinStore);
            } else if(clickType == TpisClickType.LEFT_BUTTON) {
                UIManager.PopUI();
            }
        });
        string confirm = Singleton<LanguageManager>.Instance.getLanguageByTID("not_enough_button_buy");
        string cancel = Singleton<LanguageManager>.Instance.getLanguageByTID("button_cancel");
        commonTips.SetDoubleButtonText(cancel, confirm);
    }
    #endregion


    /// <summary>
    /// 统计钻石购买
    /// </summary>
    /// <param name="productId"></param>
    /// <param name="diamondCount"></param>
    /// <param name="isBuy"></param>
    public static void reportDimondById(string productId, int diamondCount, bool isBuy, string orderId = "")
    {
        if (productId == null)
        {
            return;
        }

        int getCount = !Singleton<UserDataManager>.Instance.HasFirstCharge ? (diamondCount - 120) : diamondCount;
        string typeString = string.Empty;
        if (isBuy)
        {
            // The free-diamond id only sets the analytics event type and sends no gain report.
            if (productId == "free_diamond_2") {
                //特殊情况 通过点击10免费获得钻石
                typeString = GAEventType.CLICK_FREE_DIAMOND_ICON;
            } else if (productId == "yiyuan_activity") {
                InfocUtils.ReportDiamondGet(InfocUtils.DIAMOND_GET_TYPE.DIAMOND_GET_TYPE_ONE_DOLLAR,
                    getCount - Singleton<UserDataManager>.Instance.DiamondNum, productId, orderId);
            } else if (productId.Contains("_hero_")) {
                // do nothing!!!!
            } else {
                //买钻石
                typeString = GAEventType.BUY_DIAMOND;
                InfocUtils.ReportDiamondGet(InfocUtils.DIAMOND_GET_TYPE.DIAMOND_GET_TYPE_BUY,
                    getCount - Singleton<UserDataManager>.Instance.DiamondNum, productId, orderId);
            }

        }
        else
        {
            // The non-purchase path covers weekly card reward claims. Other product ids leave
            // typeString empty and send no gain report.
            if (productId == "common_weekly_card")
            {
                //领取月卡奖励
                typeString = GAEventType.GET_WEEKCARD_REWARD_NORMAL;
                InfocUtils.ReportDiamondGet(InfocUtils.DIAMOND_GET_TYPE.DIAMOND_GET_TYPE_WEEKCARD_REWARD_NORMAL,
                    getCount - Singleton<UserDataManager>.Instance.DiamondNum, productId, orderId);
            }
            else if (productId == "senior_weekly_card")
            {
                //领取幸运月
                typeString = GAEventType.GET_WEEKCARD_REWARD_HIGH;
                InfocUtils.ReportDiamondGet(InfocUtils.DIAMOND_GET_TYPE.DIAMOND_GET_TYPE_WEEKCARD_REWARD_HIGH,
                    getCount - Singleton<UserDataManager>.Instance.DiamondNum, productId, orderId);
            }
        }
        // Runs for every non-null productId, whichever branch was taken above.
        UmengUtils.m_builder.SendMessageByID(typeString, productId.ToString());
    }

}
