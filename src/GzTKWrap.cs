/*
 * Exposes the GzTK MonoBehaviour to Lua scripts through ToLua, so Lua code can send tracking
 * events, charge and purchase notices and error reports, and can read or change the event-name
 * strings that GzTK keeps as static members. Register builds the Lua-side class table once,
 * binding each Lua name to one of the static callbacks below. Every callback reads its arguments
 * from the Lua stack by position, checks their count and types, forwards them to the matching GzTK
 * member, then returns how many values it left on the stack for Lua. Any C# exception raised along
 * the way is turned into a Lua error instead of crossing the native boundary. The two small
 * helpers PushString and AssignString hold the shared pattern behind most property getters and
 * setters.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Holds no state of its own: all data lives in GzTK, and this class only translates between Lua
/// stack slots and GzTK's static and instance members. Every method except Register is called by
/// the Lua runtime, never by C# code directly, and each must keep the lua_CFunction contract of
/// returning the number of pushed results.
/// </summary>
public class GzTKWrap
{
    /// <summary>
    /// Must run once while the Lua state is being set up, before any script touches GzTK; until
    /// then Lua has no GzTK table and every lookup on it fails. The string passed to each Reg call
    /// is the name Lua scripts use, so renaming a C# field or method does not change the Lua API
    /// unless the string here changes too, and a mismatch between a Lua name and its callback
    /// silently binds the wrong member.
    /// </summary>
    public static void Register(LuaState L) {
        // Declaring UnityEngine.MonoBehaviour as the base type links GzTK's Lua metatable to the
        // already registered MonoBehaviour binding, so members not listed below (such as inherited
        // Unity properties) are looked up there. BeginClass and the EndClass call at the end must
        // stay paired, because every RegFunction and RegVar between them attaches to the class
        // opened here.
        L.BeginClass(typeof(GzTK), typeof(UnityEngine.MonoBehaviour));
        // Each RegFunction entry maps a Lua-visible method name to a static C# callback; entries
        // that share a name with a GzTK method forward to it, and TKEvent and TKEventClientError
        // further choose an overload by argument count inside their callbacks.
        L.RegFunction("EventHotUpdate", EventHotUpdate);
        L.RegFunction("TKInitTK", TKInitTK);
        L.RegFunction("getChannel", getChannel);
        L.RegFunction("SetAccount", SetAccount);
        L.RegFunction("TKEvent", TKEvent);
        L.RegFunction("TKEventOfValue", TKEventOfValue);
        L.RegFunction("TKEventOfMap", TKEventOfMap);
        L.RegFunction("TKEventOfInt", TKEventOfInt);
        L.RegFunction("TKEvent_BuyNewCARD", TKEvent_BuyNewCARD);
        L.RegFunction("OnChargeRequestBase", OnChargeRequestBase);
        L.RegFunction("OnChargeRequestOfWinXin", OnChargeRequestOfWinXin);
        L.RegFunction("OnChargeSuccess", OnChargeSuccess);
        L.RegFunction("payBuy", payBuy);
        L.RegFunction("payBuyOfProductId", payBuyOfProductId);
        L.RegFunction("startCoroutienChargeSuccess", startCoroutienChargeSuccess);
        L.RegFunction("payBuyOfProductIdOfTest", payBuyOfProductIdOfTest);
        L.RegFunction("eventOfGameOver", eventOfGameOver);
        L.RegFunction("TKEventOfReliveADError", TKEventOfReliveADError);
        L.RegFunction("TKEventOfADError", TKEventOfADError);
        L.RegFunction("TKEventOfException", TKEventOfException);
        L.RegFunction("checkPlayerEvent", checkPlayerEvent);
        L.RegFunction("TKEventOfAD_RoleMessage", TKEventOfAD_RoleMessage);
        L.RegFunction("TKEventClientError", TKEventClientError);
        // Installs op_Equality as the __eq metamethod so that Lua's == on two GzTK references
        // compares them with UnityEngine.Object equality rather than by userdata identity alone.
        L.RegFunction("__eq", op_Equality);
        // __tostring reuses ToLua's shared op_ToString, so tostring() or print() on a GzTK value
        // in Lua shows the object's C# ToString text.
        L.RegFunction("__tostring", ToLua.op_ToString);
        // The two RegConstant entries appear to Lua as plain numbers fixed at registration time;
        // both are registered as 1, so changing them means editing these lines rather than any
        // GzTK field.
        L.RegConstant("USE_TALKING_DATA", 1d);
        L.RegConstant("SERVER_IS_EDITION", 1d);
        // Every RegVar from here through YYB_SUCCESS_YLH_ADS_SHOW passes null as the setter, so
        // Lua gets read access only; Lua code can read these event-name strings but the binding
        // offers no way to replace them.
        L.RegVar("TK_KEY_GZ", get_TK_KEY_GZ, null);
        L.RegVar("TK_KEY_ZW", get_TK_KEY_ZW, null);
        L.RegVar("TKE_CLICK_RELIVE_AD_VIDEO", get_TKE_CLICK_RELIVE_AD_VIDEO, null);
        L.RegVar("TKE_VALID_CLICK_RELIVE_AD_VIDEO", get_TKE_VALID_CLICK_RELIVE_AD_VIDEO, null);
        L.RegVar("TKE_CLICK_RELIVE_AD_VIDEO_FAILED", get_TKE_CLICK_RELIVE_AD_VIDEO_FAILED, null);
        L.RegVar("TKE_ADVERTISE_COMPLETE_BETWEEN_LAST", get_TKE_ADVERTISE_COMPLETE_BETWEEN_LAST, null);
        L.RegVar("TKE_EMAIL_ICON_CLICK", get_TKE_EMAIL_ICON_CLICK, null);
        L.RegVar("TKE_LIEBAO_GAME_CLICK", get_TKE_LIEBAO_GAME_CLICK, null);
        L.RegVar("TKE_NOTICE_BOARD_CLICK", get_TKE_NOTICE_BOARD_CLICK, null);
        L.RegVar("TKE_NIAN_SHOU_ICON_CLICK", get_TKE_NIAN_SHOU_ICON_CLICK, null);
        L.RegVar("TKE_NIAN_SHOU_GLOBAL_REWARD", get_TKE_NIAN_SHOU_GLOBAL_REWARD, null);
        L.RegVar("TKE_NIAN_SHOU_PERSONAL_REWARD", get_TKE_NIAN_SHOU_PERSONAL_REWARD, null);
        L.RegVar("TKE_KILL_NIAN_SHOU", get_TKE_KILL_NIAN_SHOU, null);
        L.RegVar("TKE_EMAIL_REWARD_RECEIVED", get_TKE_EMAIL_REWARD_RECEIVED, null);
        L.RegVar("TKE_RECEIVE_EMAIL", get_TKE_RECEIVE_EMAIL, null);
        L.RegVar("TKE_FIRST_READ_EMAIL", get_TKE_FIRST_READ_EMAIL, null);
        L.RegVar("TKE_1220_SYNTHESIS_SKIN", get_TKE_1220_SYNTHESIS_SKIN, null);
        L.RegVar("TKE_1220_ACTIVITY_PANEL_OPEN", get_TKE_1220_ACTIVITY_PANEL_OPEN, null);
        L.RegVar("TKE_1220_AD_EGG_COUNT", get_TKE_1220_AD_EGG_COUNT, null);
        L.RegVar("TKE_1220_BUY_EGG_DIAMONDS_COUNT", get_TKE_1220_BUY_EGG_DIAMONDS_COUNT, null);
        L.RegVar("TKE_1220_NIU_WEEKEND_TEN_NEW", get_TKE_1220_NIU_WEEKEND_TEN_NEW, null);
        L.RegVar("TKE_1220_NIU_CHRISTMAS_TEN_NEW", get_TKE_1220_NIU_CHRISTMAS_TEN_NEW, null);
        L.RegVar("TKE_1220_NIU_WEEKEND_ONCE_NEW", get_TKE_1220_NIU_WEEKEND_ONCE_NEW, null);
        L.RegVar("TKE_1220_NIU_CHRISTMAS_ONCE_NEW", get_TKE_1220_NIU_CHRISTMAS_ONCE_NEW, null);
        L.RegVar("TKE_AD_VIDEO_OVER_RELIVE", get_TKE_AD_VIDEO_OVER_RELIVE, null);
        L.RegVar("TKE_AD_VIDEO_OVER_EGG", get_TKE_AD_VIDEO_OVER_EGG, null);
        L.RegVar("TKE_AD_VIDEO_OVER_GIFT_BOX", get_TKE_AD_VIDEO_OVER_GIFT_BOX, null);
        L.RegVar("TKE_AD_VIDEO_OVER_THEATE", get_TKE_AD_VIDEO_OVER_THEATE, null);
        L.RegVar("TKE_AD_AUTO_PLAY_AD", get_TKE_AD_AUTO_PLAY_AD, null);
        L.RegVar("TKE_GAME_OVER_COUNT_OFF_LINE", get_TKE_GAME_OVER_COUNT_OFF_LINE, null);
        L.RegVar("TKE_GAME_OVER_COUNT_LIMIT_TIME", get_TKE_GAME_OVER_COUNT_LIMIT_TIME, null);
        L.RegVar("TKE_GAME_OVER_COUNT_UNLIMITED", get_TKE_GAME_OVER_COUNT_UNLIMITED, null);
        L.RegVar("TKE_GAME_OVER_COUNT_5V5", get_TKE_GAME_OVER_COUNT_5V5, null);
        L.RegVar("TKE_GAME_OVER_COUNT_ROYALE", get_TKE_GAME_OVER_COUNT_ROYALE, null);
        L.RegVar("TKE_GAME_OVER_COUNT_QUALIFYING", get_TKE_GAME_OVER_COUNT_QUALIFYING, null);
        L.RegVar("TKE_GAME_OVER_COUNT_ROOM", get_TKE_GAME_OVER_COUNT_ROOM, null);
        L.RegVar("TKE_GAME_OVER_EVENT", get_TKE_GAME_OVER_EVENT, null);
        L.RegVar("TKE_INNER_ADVERTISE_TODAY_EVERY_TIMES", get_TKE_INNER_ADVERTISE_TODAY_EVERY_TIMES, null);
        L.RegVar("TKE_VEDIO_ADVERTISE_TODAY_EVERY_TIMES", get_TKE_VEDIO_ADVERTISE_TODAY_EVERY_TIMES, null);
        L.RegVar("TKE_INNER_ADVERTISE_LAST_TIME_TIMES", get_TKE_INNER_ADVERTISE_LAST_TIME_TIMES, null);
        L.RegVar("TKE_VEDIO_ADVERTISE_LAST_TIME_TIMES", get_TKE_VEDIO_ADVERTISE_LAST_TIME_TIMES, null);
        L.RegVar("TKE_FIGHT_5v5_TODAY_EVERY_TIMES", get_TKE_FIGHT_5v5_TODAY_EVERY_TIMES, null);
        L.RegVar("TKE_FIGHT_5v5_LAST_TIME_TIMES", get_TKE_FIGHT_5v5_LAST_TIME_TIMES, null);
        L.RegVar("TKE_FIGHT_LIMITED_TODAY_EVERY_TIMES", get_TKE_FIGHT_LIMITED_TODAY_EVERY_TIMES, null);
        L.RegVar("TKE_FIGHT_LIMITED_LAST_TIME_TIMES", get_TKE_FIGHT_LIMITED_LAST_TIME_TIMES, null);
        L.RegVar("TKE_FIGHT_UNLIMITED_TODAY_EVERY_TIMES", get_TKE_FIGHT_UNLIMITED_TODAY_EVERY_TIMES, null);
        L.RegVar("TKE_FIGHT_UNLIMITED_LAST_TIME_TIMES", get_TKE_FIGHT_UNLIMITED_LAST_TIME_TIMES, null);
        L.RegVar("TKE_FIGHT_QUALIFY_TODAY_EVERY_TIMES", get_TKE_FIGHT_QUALIFY_TODAY_EVERY_TIMES, null);
        L.RegVar("TKE_FIGHT_QUALIFY_LAST_TIME_TIMES", get_TKE_FIGHT_QUALIFY_LAST_TIME_TIMES, null);
        L.RegVar("TKE_FIGHT_TEAM_LIMITED_TODAY_EVERY_TIMES", get_TKE_FIGHT_TEAM_LIMITED_TODAY_EVERY_TIMES, null);
        L.RegVar("TKE_FIGHT_TEAM_LIMITED_LAST_TIME_TIMES", get_TKE_FIGHT_TEAM_LIMITED_LAST_TIME_TIMES, null);
        L.RegVar("TKE_FIGHT_BATTLE_ROYALE_TODAY_EVERY_TIMES", get_TKE_FIGHT_BATTLE_ROYALE_TODAY_EVERY_TIMES, null);
        L.RegVar("TKE_FIGHT_BATTLE_ROYALE_LAST_TIME_TIMES", get_TKE_FIGHT_BATTLE_ROYALE_LAST_TIME_TIMES, null);
        L.RegVar("TKE_FIGHT_ROOM_ELOW_TODAY_EVERY_TIMES", get_TKE_FIGHT_ROOM_ELOW_TODAY_EVERY_TIMES, null);
        L.RegVar("TKE_FIGHT_ROOM_ELOW_LAST_TIME_TIMES", get_TKE_FIGHT_ROOM_ELOW_LAST_TIME_TIMES, null);
        L.RegVar("TKE_FIGHT_ROOM_EHIGH_TODAY_EVERY_TIMES", get_TKE_FIGHT_ROOM_EHIGH_TODAY_EVERY_TIMES, null);
        L.RegVar("TKE_FIGHT_ROOM_EHIGH_LAST_TIME_TIMES", get_TKE_FIGHT_ROOM_EHIGH_LAST_TIME_TIMES, null);
        L.RegVar("TKE_FIGHT_ROOM_EHOT_TODAY_EVERY_TIMES", get_TKE_FIGHT_ROOM_EHOT_TODAY_EVERY_TIMES, null);
        L.RegVar("TKE_FIGHT_ROOM_EHOT_LAST_TIME_TIMES", get_TKE_FIGHT_ROOM_EHOT_LAST_TIME_TIMES, null);
        L.RegVar("TKE_FIGHT_ROOM_EDARK_TODAY_EVERY_TIMES", get_TKE_FIGHT_ROOM_EDARK_TODAY_EVERY_TIMES, null);
        L.RegVar("TKE_FIGHT_ROOM_EDARK_LAST_TIME_TIMES", get_TKE_FIGHT_ROOM_EDARK_LAST_TIME_TIMES, null);
        L.RegVar("TKE_INSERT_ADVERTISE_START", get_TKE_INSERT_ADVERTISE_START, null);
        L.RegVar("TKE_INSERT_ADVERTISE_START_FROM", get_TKE_INSERT_ADVERTISE_START_FROM, null);
        L.RegVar("TK_CDN_ERROR", get_TK_CDN_ERROR, null);
        L.RegVar("TK_CDN_SUCCESS", get_TK_CDN_SUCCESS, null);
        L.RegVar("TK_CDN_PARSE_EXCEPTION", get_TK_CDN_PARSE_EXCEPTION, null);
        L.RegVar("TK_CDN_SUCCESS_USE_TIME", get_TK_CDN_SUCCESS_USE_TIME, null);
        L.RegVar("TK_CDN_ERROR_TIME", get_TK_CDN_ERROR_TIME, null);
        L.RegVar("TK_CDN_NOT_SEND_63", get_TK_CDN_NOT_SEND_63, null);
        L.RegVar("TK_TIME_CONSUME_PROTOCOL10", get_TK_TIME_CONSUME_PROTOCOL10, null);
        L.RegVar("TK_TIME_CONSUME_PROTOCOL40", get_TK_TIME_CONSUME_PROTOCOL40, null);
        L.RegVar("TK_TIME_CONSUME_PROTOCOL63", get_TK_TIME_CONSUME_PROTOCOL63, null);
        L.RegVar("TK_TIME_CONSUME_UNLIMITED", get_TK_TIME_CONSUME_UNLIMITED, null);
        L.RegVar("TK_TIME_CONSUME_START_GAME", get_TK_TIME_CONSUME_START_GAME, null);
        L.RegVar("TK_TIME_CONSUME_GET_CDN", get_TK_TIME_CONSUME_GET_CDN, null);
        L.RegVar("TK_DOUBLE_RECHARGE_ACTIVITY", get_TK_DOUBLE_RECHARGE_ACTIVITY, null);
        L.RegVar("TK_OPEN_DOUBLE_RECHARGE_PANEL", get_TK_OPEN_DOUBLE_RECHARGE_PANEL, null);
        L.RegVar("TKE_1220_NEW_YEAR_ITEM_CLICK", get_TKE_1220_NEW_YEAR_ITEM_CLICK, null);
        L.RegVar("TKE_1220_FIVE_ONE_ITEM_CLICK", get_TKE_1220_FIVE_ONE_ITEM_CLICK, null);
        L.RegVar("TKE_ACTIVITY_ITEM_CLICK", get_TKE_ACTIVITY_ITEM_CLICK, null);
        L.RegVar("ONE_EGG_NIU_1220_NUM", get_ONE_EGG_NIU_1220_NUM, null);
        L.RegVar("TKE_EGG_NIU_1220_NUMS", get_TKE_EGG_NIU_1220_NUMS, null);
        L.RegVar("TKE_QUALIFYING_RANK_PER_DAY", get_TKE_QUALIFYING_RANK_PER_DAY, null);
        L.RegVar("TKE_QUALIFYING_RANK_PER_BATTLE", get_TKE_QUALIFYING_RANK_PER_BATTLE, null);
        L.RegVar("TKE_AD_IOS_TOUTIAO_NOT_PREPARE", get_TKE_AD_IOS_TOUTIAO_NOT_PREPARE, null);
        L.RegVar("TKE_PIECE_EGG_ONE", get_TKE_PIECE_EGG_ONE, null);
        L.RegVar("TKE_PIECE_EGG_TEN", get_TKE_PIECE_EGG_TEN, null);
        L.RegVar("TKE_AD_LUA_AD_ERROR", get_TKE_AD_LUA_AD_ERROR, null);
        L.RegVar("TKE_AD_ERROR_STACK_TRACE", get_TKE_AD_ERROR_STACK_TRACE, null);
        L.RegVar("AD_ERROR", get_AD_ERROR, null);
        L.RegVar("FILE_VEDIO_TIME_BETWEEN_LAST", get_FILE_VEDIO_TIME_BETWEEN_LAST, null);
        L.RegVar("TKE_HOT_ERROR", get_TKE_HOT_ERROR, null);
        L.RegVar("TKE_AD_RELIVE_ERROR_NEW", get_TKE_AD_RELIVE_ERROR_NEW, null);
        L.RegVar("TKE_AD_ERROR_CODE_NEW", get_TKE_AD_ERROR_CODE_NEW, null);
        L.RegVar("TKE_AD_ROLE_INFO_RELIVE", get_TKE_AD_ROLE_INFO_RELIVE, null);
        L.RegVar("TKE_AD_ROLE_INFO_EGG", get_TKE_AD_ROLE_INFO_EGG, null);
        L.RegVar("TKE_UI_OPEN_EGG", get_TKE_UI_OPEN_EGG, null);
        L.RegVar("TKE_CLIENT_LOGIC_ERROR", get_TKE_CLIENT_LOGIC_ERROR, null);
        L.RegVar("YLH_INSTER_CAN_NOT_SHOW_SO_SHOW_TOUTIAO", get_YLH_INSTER_CAN_NOT_SHOW_SO_SHOW_TOUTIAO, null);
        L.RegVar("TOUTIAO_INSTER_CAN_NOT_SHOW_SO_SHOW_YLH", get_TOUTIAO_INSTER_CAN_NOT_SHOW_SO_SHOW_YLH, null);
        L.RegVar("YLH_CAN_NOT_SHOW_AD_SO_SHOW_TOUTIAO", get_YLH_CAN_NOT_SHOW_AD_SO_SHOW_TOUTIAO, null);
        L.RegVar("TOUTIAO_CAN_NOT_SHOW_AD_SO_SHOW_YLH", get_TOUTIAO_CAN_NOT_SHOW_AD_SO_SHOW_YLH, null);
        L.RegVar("YYB_SUCCESS_TOUTIAO_ADS_SHOW", get_YYB_SUCCESS_TOUTIAO_ADS_SHOW, null);
        L.RegVar("YYB_SUCCESS_YLH_ADS_SHOW", get_YYB_SUCCESS_YLH_ADS_SHOW, null);
        // From instance onward each RegVar supplies both a getter and a setter, so Lua scripts can
        // overwrite these GzTK static fields at run time and every later C# read of the field sees
        // the new value.
        L.RegVar("instance", get_instance, set_instance);
        // TK_KEY and channel are writable from Lua, unlike TK_KEY_GZ and TK_KEY_ZW above, which
        // are exposed read-only.
        L.RegVar("TK_KEY", get_TK_KEY, set_TK_KEY);
        L.RegVar("channel", get_channel, set_channel);
        L.RegVar("TKE_BUY_NEW_CARD", get_TKE_BUY_NEW_CARD, set_TKE_BUY_NEW_CARD);
        L.RegVar("TKE_GAME_BUY", get_TKE_GAME_BUY, set_TKE_GAME_BUY);
        L.RegVar("TKE_GAME_BUY_COUNT", get_TKE_GAME_BUY_COUNT, set_TKE_GAME_BUY_COUNT);
        L.RegVar("TKE_GAME_BUY_TEST", get_TKE_GAME_BUY_TEST, set_TKE_GAME_BUY_TEST);
        L.RegVar("TKE_FIRST_BUY", get_TKE_FIRST_BUY, set_TKE_FIRST_BUY);
        L.RegVar("TKE_CLICK_6_BUY", get_TKE_CLICK_6_BUY, set_TKE_CLICK_6_BUY);
        L.RegVar("TKE_CLICK_3_BUY", get_TKE_CLICK_3_BUY, set_TKE_CLICK_3_BUY);
        L.RegVar("TKE_CLICK_6_BUY_FIRSE", get_TKE_CLICK_6_BUY_FIRSE, set_TKE_CLICK_6_BUY_FIRSE);
        L.RegVar("TKE_CLICK_PLAY_AD_VIDEO", get_TKE_CLICK_PLAY_AD_VIDEO, set_TKE_CLICK_PLAY_AD_VIDEO);
        L.RegVar("TKE_VALID_CLICK_PLAY_AD_VIDEO", get_TKE_VALID_CLICK_PLAY_AD_VIDEO, set_TKE_VALID_CLICK_PLAY_AD_VIDEO);
        L.RegVar("TKE_PLAY_AD_VIDEO_FAIL", get_TKE_PLAY_AD_VIDEO_FAIL, set_TKE_PLAY_AD_VIDEO_FAIL);
        L.RegVar("TKE_ADVERTISE_COMPLETE", get_TKE_ADVERTISE_COMPLETE, set_TKE_ADVERTISE_COMPLETE);
        L.RegVar("TKE_ADVERTISE_COMPLETE_OVER_", get_TKE_ADVERTISE_COMPLETE_OVER_, set_TKE_ADVERTISE_COMPLETE_OVER_);
        L.RegVar("TKE_START_FORCE_LOGIC", get_TKE_START_FORCE_LOGIC, set_TKE_START_FORCE_LOGIC);
        L.RegVar("TKE_Force_First_Pay_Panel", get_TKE_Force_First_Pay_Panel, set_TKE_Force_First_Pay_Panel);
        L.RegVar("TKE_Force_New_Player_Panel", get_TKE_Force_New_Player_Panel, set_TKE_Force_New_Player_Panel);
        L.RegVar("TKE_FORCE_TO_LIMIT", get_TKE_FORCE_TO_LIMIT, set_TKE_FORCE_TO_LIMIT);
        L.RegVar("TKE_FIRST_BUY_PRICE", get_TKE_FIRST_BUY_PRICE, set_TKE_FIRST_BUY_PRICE);
        L.RegVar("TKE_START_GAME_NUM", get_TKE_START_GAME_NUM, set_TKE_START_GAME_NUM);
        L.RegVar("TKE_1220_LOGIN_NIU_CLICK", get_TKE_1220_LOGIN_NIU_CLICK, set_TKE_1220_LOGIN_NIU_CLICK);
        L.RegVar("TKE_1220_BATTEL_ACTIVITY_CLICK", get_TKE_1220_BATTEL_ACTIVITY_CLICK, set_TKE_1220_BATTEL_ACTIVITY_CLICK);
        L.RegVar("TKE_1220_5V5_ACTIVITY_CLICK", get_TKE_1220_5V5_ACTIVITY_CLICK, set_TKE_1220_5V5_ACTIVITY_CLICK);
        L.RegVar("TKE_1220_LIMTED_ACTIVITY_CLICK", get_TKE_1220_LIMTED_ACTIVITY_CLICK, set_TKE_1220_LIMTED_ACTIVITY_CLICK);
        L.RegVar("TKE_1220_MAINPENAL_ACTIVITY_CLICK", get_TKE_1220_MAINPENAL_ACTIVITY_CLICK, set_TKE_1220_MAINPENAL_ACTIVITY_CLICK);
        L.RegVar("TKE_1220_WEEKEND_ITEM_CLICK", get_TKE_1220_WEEKEND_ITEM_CLICK, set_TKE_1220_WEEKEND_ITEM_CLICK);
        L.RegVar("TKE_1220_CHRISMAS_ITEM_CLICK", get_TKE_1220_CHRISMAS_ITEM_CLICK, set_TKE_1220_CHRISMAS_ITEM_CLICK);
        L.RegVar("TKE_1220_WEEKEND_LABEL_CLICK", get_TKE_1220_WEEKEND_LABEL_CLICK, set_TKE_1220_WEEKEND_LABEL_CLICK);
        L.RegVar("TKE_1220_CHRISMAS_LABEL_CLICK", get_TKE_1220_CHRISMAS_LABEL_CLICK, set_TKE_1220_CHRISMAS_LABEL_CLICK);
        L.RegVar("TKE_1220_SHOP_TURN_BATTEL", get_TKE_1220_SHOP_TURN_BATTEL, set_TKE_1220_SHOP_TURN_BATTEL);
        L.RegVar("TKE_1220_NIU_WEEKEND_AD", get_TKE_1220_NIU_WEEKEND_AD, set_TKE_1220_NIU_WEEKEND_AD);
        L.RegVar("TKE_1220_NIU_WEEKEND_COIN", get_TKE_1220_NIU_WEEKEND_COIN, set_TKE_1220_NIU_WEEKEND_COIN);
        L.RegVar("TKE_1220_NIU_WEEKEND_ONCE", get_TKE_1220_NIU_WEEKEND_ONCE, set_TKE_1220_NIU_WEEKEND_ONCE);
        L.RegVar("TKE_1220_NIU_WEEKEND_TEN", get_TKE_1220_NIU_WEEKEND_TEN, set_TKE_1220_NIU_WEEKEND_TEN);
        L.RegVar("TKE_1220_NIU_CHRISTMAS_ONCE", get_TKE_1220_NIU_CHRISTMAS_ONCE, set_TKE_1220_NIU_CHRISTMAS_ONCE);
        L.RegVar("TKE_1220_NIU_CHRISTMAS_TEN", get_TKE_1220_NIU_CHRISTMAS_TEN, set_TKE_1220_NIU_CHRISTMAS_TEN);
        L.RegVar("TKE_1220_NIU_COIN_NOTENOUGH", get_TKE_1220_NIU_COIN_NOTENOUGH, set_TKE_1220_NIU_COIN_NOTENOUGH);
        L.RegVar("TKE_1220_NIU_TO_COIN", get_TKE_1220_NIU_TO_COIN, set_TKE_1220_NIU_TO_COIN);
        L.RegVar("TKE_1220_NIU_TO_ACTIVITY", get_TKE_1220_NIU_TO_ACTIVITY, set_TKE_1220_NIU_TO_ACTIVITY);
        L.RegVar("TKE_1220_NIU_DIAMOND_NOTENOUGH", get_TKE_1220_NIU_DIAMOND_NOTENOUGH, set_TKE_1220_NIU_DIAMOND_NOTENOUGH);
        L.RegVar("TKE_1220_NIU_BUY_DIAMOND", get_TKE_1220_NIU_BUY_DIAMOND, set_TKE_1220_NIU_BUY_DIAMOND);
        L.RegVar("TKE_1220_NIU_SHOW_AD", get_TKE_1220_NIU_SHOW_AD, set_TKE_1220_NIU_SHOW_AD);
        L.RegVar("TKE_1220_NIU_REWARD", get_TKE_1220_NIU_REWARD, set_TKE_1220_NIU_REWARD);
        L.RegVar("TKE_1220_NIU_CHANGE_REWARD", get_TKE_1220_NIU_CHANGE_REWARD, set_TKE_1220_NIU_CHANGE_REWARD);
        L.RegVar("TKE_1220_SCORE_WEKKEND_BATTEL_NEW", get_TKE_1220_SCORE_WEKKEND_BATTEL_NEW, set_TKE_1220_SCORE_WEKKEND_BATTEL_NEW);
        L.RegVar("TKE_1220_SCORE_CRISTMAS_BATTEL_NEW", get_TKE_1220_SCORE_CRISTMAS_BATTEL_NEW, set_TKE_1220_SCORE_CRISTMAS_BATTEL_NEW);
        L.RegVar("TKE_1220_SCORE_WEKKEND_5V5_NEW", get_TKE_1220_SCORE_WEKKEND_5V5_NEW, set_TKE_1220_SCORE_WEKKEND_5V5_NEW);
        L.RegVar("TKE_1220_SCORE_CRISTMAS_5V5_NEW", get_TKE_1220_SCORE_CRISTMAS_5V5_NEW, set_TKE_1220_SCORE_CRISTMAS_5V5_NEW);
        L.RegVar("TKE_1220_SCORE_WEKKEND_LIMTED_NEW", get_TKE_1220_SCORE_WEKKEND_LIMTED_NEW, set_TKE_1220_SCORE_WEKKEND_LIMTED_NEW);
        L.RegVar("TKE_1220_SCORE_CRISTMAS_LIMTED_NEW", get_TKE_1220_SCORE_CRISTMAS_LIMTED_NEW, set_TKE_1220_SCORE_CRISTMAS_LIMTED_NEW);
        L.RegVar("TKE_1220_CLICK_WEEKEND_EGG_TYPE_BTN", get_TKE_1220_CLICK_WEEKEND_EGG_TYPE_BTN, set_TKE_1220_CLICK_WEEKEND_EGG_TYPE_BTN);
        L.RegVar("TKE_1220_CLICK_DOUBLE_EGG_TYPE_BTN", get_TKE_1220_CLICK_DOUBLE_EGG_TYPE_BTN, set_TKE_1220_CLICK_DOUBLE_EGG_TYPE_BTN);
        L.RegVar("TKE_1220_BUY_EGG_COUNT", get_TKE_1220_BUY_EGG_COUNT, set_TKE_1220_BUY_EGG_COUNT);
        L.RegVar("TKE_1220_NEW_YEAR_LABEL_CLICK", get_TKE_1220_NEW_YEAR_LABEL_CLICK, set_TKE_1220_NEW_YEAR_LABEL_CLICK);
        L.RegVar("TKE_1220_FIVE_ONE_CLICK", get_TKE_1220_FIVE_ONE_CLICK, set_TKE_1220_FIVE_ONE_CLICK);
        L.RegVar("TKE_1220_NEW_YEAR_ONCE", get_TKE_1220_NEW_YEAR_ONCE, set_TKE_1220_NEW_YEAR_ONCE);
        L.RegVar("TKE_1220_NEW_YEAR_TEN", get_TKE_1220_NEW_YEAR_TEN, set_TKE_1220_NEW_YEAR_TEN);
        L.RegVar("TKE_1220_SCORE_NEW_YEAR_BATTEL_NEW", get_TKE_1220_SCORE_NEW_YEAR_BATTEL_NEW, set_TKE_1220_SCORE_NEW_YEAR_BATTEL_NEW);
        L.RegVar("TKE_1220_SCORE_NEW_YEAR_LIMTED_NEW", get_TKE_1220_SCORE_NEW_YEAR_LIMTED_NEW, set_TKE_1220_SCORE_NEW_YEAR_LIMTED_NEW);
        L.RegVar("TKE_1220_SCORE_NEW_YEAR_5V5_NEW", get_TKE_1220_SCORE_NEW_YEAR_5V5_NEW, set_TKE_1220_SCORE_NEW_YEAR_5V5_NEW);
        // Closes the class opened by BeginClass; registrations placed after this call would no
        // longer land on the GzTK table.
        L.EndClass();
    }

    /// <summary>
    /// Shared body for the string getters: pushes one string onto the Lua stack and returns 1 so
    /// Lua receives exactly one result. Each getter evaluates its GzTK field before calling this
    /// helper, so the field value is read when Lua asks for it, not cached here.
    /// </summary>
    static int PushString(IntPtr L, string value) {
        try {
            LuaDLL.lua_pushstring(L, value);
            // The return value tells the Lua runtime how many stack slots hold results; returning
            // 0 here would make the property read yield nil even though a string was pushed.
            return 1;
        } catch (Exception e) {
            // Converts any exception into a Lua error so it surfaces in the calling script instead
            // of unwinding through native Lua frames.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Shared body for the string setters. For a property assignment the value being assigned sits
    /// in stack slot 2, so the helper checks that slot, hands the string to the caller-supplied
    /// delegate that writes the GzTK field, and returns 0 because an assignment yields no results
    /// to Lua. If the check throws, the delegate never runs and the field keeps its old value.
    /// </summary>
    static int AssignString(IntPtr L, Action<string> assign) {
        try {
            // CheckString runs before the delegate, so a value of the wrong type is rejected
            // before any GzTK field is touched.
            assign(ToLua.CheckString(L, 2));
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// MonoPInvokeCallback marks the method as a native callback target so ahead-of-time compiled
    /// platforms emit an entry point the Lua runtime can call through a function pointer; every
    /// callback below carries it and must stay static.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EventHotUpdate(IntPtr L) {
        try {
            // Requires exactly three Lua arguments; calling from Lua with two or four raises a Lua
            // error before any string is read, so the GzTK call receives either all three values
            // or nothing.
            ToLua.CheckArgsCount(L, 3);
            string account = ToLua.CheckString(L, 1);
            string desc = ToLua.CheckString(L, 2);
            string urlPath = ToLua.CheckString(L, 3);
            // Arguments go to GzTK.EventHotUpdate in stack order: slot 1 as account, slot 2 as
            // desc, slot 3 as urlPath, so Lua callers must keep that order.
            GzTK.EventHotUpdate(account, desc, urlPath);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Zero-argument pass-through to GzTK.TKInitTK; passing any argument from Lua fails the count
    /// check, so scripts must call it with an empty argument list.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TKInitTK(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 0);
            GzTK.TKInitTK();
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Returns GzTK.getChannel() to Lua as a single string result; unlike the channel property
    /// getter below, this goes through a method call on GzTK rather than reading the field
    /// directly.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int getChannel(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 0);
            // The value is pushed first and then the return of 1 reports it, which is how Lua
            // receives the method's string as its call result.
            LuaDLL.lua_pushstring(L, GzTK.getChannel());
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Calls GzTK.SetAccount with no arguments; the count check rejects any value passed from Lua,
    /// so account data cannot be supplied through this entry.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetAccount(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 0);
            GzTK.SetAccount();
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Dispatches between two GzTK.TKEvent overloads purely on how many arguments Lua passed,
    /// without looking at their types first. For example, TKEvent("k") runs the key-only overload,
    /// TKEvent("k", dict) runs the key-plus-parameters overload, and a call with zero or three
    /// arguments falls through to the error at the end.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TKEvent(IntPtr L) {
        try {
            // lua_gettop gives the number of values on the stack, which for a C function call
            // equals the number of arguments Lua passed.
            int argCount = LuaDLL.lua_gettop(L);
            if (argCount == 1) {
                GzTK.TKEvent(ToLua.CheckString(L, 1));
                return 0;
            }
            // In the two-argument branch the key is read before the dictionary, so a bad key
            // reports its error first even if the dictionary is also invalid.
            if (argCount == 2) {
                string key = ToLua.CheckString(L, 1);
                // Slot 2 must hold a Dictionary<string, object> already pushed to Lua as a C#
                // object; CheckObject raises a Lua error for any other value in that slot.
                Dictionary<string, object> param = (Dictionary<string, object>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, object>));
                GzTK.TKEvent(key, param);
                return 0;
            }
            // Reached only when the argument count is neither 1 nor 2; it reports a Lua error
            // naming GzTK.TKEvent so the failing script can be found.
            return LuaDLL.luaL_throw(L, "invalid arguments to method: GzTK.TKEvent");
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Passes two strings to GzTK.TKEventOfValue, slot 1 as key and slot 2 as dicKey; exactly two
    /// arguments are required.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TKEventOfValue(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 2);
            string key = ToLua.CheckString(L, 1);
            string dicKey = ToLua.CheckString(L, 2);
            GzTK.TKEventOfValue(key, dicKey);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Forwards an event key plus a single name/value pair, all three strings, to
    /// GzTK.TKEventOfMap; the count check means Lua cannot omit the value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TKEventOfMap(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 3);
            string key = ToLua.CheckString(L, 1);
            string dicKey = ToLua.CheckString(L, 2);
            string dicValue = ToLua.CheckString(L, 3);
            GzTK.TKEventOfMap(key, dicKey, dicValue);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Same shape as TKEventOfMap except the third argument is numeric and is narrowed to int
    /// before reaching GzTK.TKEventOfInt.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TKEventOfInt(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 3);
            string key = ToLua.CheckString(L, 1);
            string dicKey = ToLua.CheckString(L, 2);
            // Lua numbers arrive as double and the cast drops any fraction toward zero, so passing
            // 3.9 records 3 and passing -1.5 records -1; callers who need the fraction must round
            // in Lua first.
            int dicValue = (int)LuaDLL.luaL_checknumber(L, 3);
            GzTK.TKEventOfInt(key, dicKey, dicValue);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Zero-argument pass-through to GzTK.TKEvent_BuyNewCARD; any argument from Lua fails the count
    /// check.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TKEvent_BuyNewCARD(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 0);
            GzTK.TKEvent_BuyNewCARD();
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Takes six positional arguments and forwards them unchanged to GzTK.OnChargeRequestBase:
    /// productName, transaction, price, currency, amount, orderId. The order matters because
    /// strings and numbers are interleaved; swapping price and currency in a Lua call makes the
    /// number check on slot 3 or the string check on slot 4 raise an error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnChargeRequestBase(IntPtr L) {
        try {
            // All six arguments are required; there are no defaults, so a Lua caller without an
            // order id cannot use this entry.
            ToLua.CheckArgsCount(L, 6);
            string productName = ToLua.CheckString(L, 1);
            string transaction = ToLua.CheckString(L, 2);
            // price and amount stay as double, unlike TKEventOfInt, so a value such as 6.5 reaches
            // GzTK without truncation.
            double price = LuaDLL.luaL_checknumber(L, 3);
            string currency = ToLua.CheckString(L, 4);
            double amount = LuaDLL.luaL_checknumber(L, 5);
            string orderId = ToLua.CheckString(L, 6);
            GzTK.OnChargeRequestBase(productName, transaction, price, currency, amount, orderId);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Three-argument variant of the charge request: product name, transaction and price, with no
    /// currency, amount or order id, forwarded to GzTK.OnChargeRequestOfWinXin.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnChargeRequestOfWinXin(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 3);
            string productName = ToLua.CheckString(L, 1);
            string transaction = ToLua.CheckString(L, 2);
            double price = LuaDLL.luaL_checknumber(L, 3);
            GzTK.OnChargeRequestOfWinXin(productName, transaction, price);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Forwards one string to GzTK.OnChargeSuccess; exactly one argument is accepted.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnChargeSuccess(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 1);
            GzTK.OnChargeSuccess(ToLua.CheckString(L, 1));
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Forwards productId, transaction and a numeric third argument to GzTK.payBuy; the number
    /// stays a double, so fractional values pass through as they are.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int payBuy(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 3);
            string productId = ToLua.CheckString(L, 1);
            string transaction = ToLua.CheckString(L, 2);
            // luaL_checknumber raises a Lua error if slot 3 is neither a number nor a string
            // convertible to one.
            double number = LuaDLL.luaL_checknumber(L, 3);
            GzTK.payBuy(productId, transaction, number);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Two-string form of the purchase call, product id and transaction, forwarded to
    /// GzTK.payBuyOfProductId.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int payBuyOfProductId(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 2);
            string productId = ToLua.CheckString(L, 1);
            string transaction = ToLua.CheckString(L, 2);
            GzTK.payBuyOfProductId(productId, transaction);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// The one instance method in the binding: Lua must call it with colon syntax
    /// (obj:startCoroutienChargeSuccess(orderId, productId, price)) so the GzTK object lands in
    /// slot 1 ahead of the three real arguments.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int startCoroutienChargeSuccess(IntPtr L) {
        try {
            // The count of four includes the object itself, so a dot-syntax call with only the
            // three real arguments fails this check.
            ToLua.CheckArgsCount(L, 4);
            // CheckObject<GzTK> raises a Lua error if slot 1 is not a GzTK, for example when
            // another object type is passed in as the receiver.
            GzTK self = (GzTK)ToLua.CheckObject<GzTK>(L, 1);
            string orderId = ToLua.CheckString(L, 2);
            string productId = ToLua.CheckString(L, 3);
            double price = LuaDLL.luaL_checknumber(L, 4);
            // Runs on the specific GzTK object passed from Lua, not on GzTK.instance; scripts that
            // want the shared object must pass GzTK.instance explicitly.
            self.startCoroutienChargeSuccess(orderId, productId, price);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Same argument shape as payBuyOfProductId, product id and transaction, but forwards to
    /// GzTK.payBuyOfProductIdOfTest.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int payBuyOfProductIdOfTest(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 2);
            string productId = ToLua.CheckString(L, 1);
            string transaction = ToLua.CheckString(L, 2);
            GzTK.payBuyOfProductIdOfTest(productId, transaction);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Zero-argument pass-through to GzTK.eventOfGameOver.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int eventOfGameOver(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 0);
            GzTK.eventOfGameOver();
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Forwards one string to GzTK.TKEventOfReliveADError; exactly one argument is accepted.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TKEventOfReliveADError(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 1);
            GzTK.TKEventOfReliveADError(ToLua.CheckString(L, 1));
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Forwards an event key in slot 1 and an error text in slot 2 to GzTK.TKEventOfADError.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TKEventOfADError(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 2);
            string key = ToLua.CheckString(L, 1);
            string errorString = ToLua.CheckString(L, 2);
            GzTK.TKEventOfADError(key, errorString);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Identical argument handling to TKEventOfADError, key then error text, but forwards to
    /// GzTK.TKEventOfException.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TKEventOfException(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 2);
            string key = ToLua.CheckString(L, 1);
            string errorString = ToLua.CheckString(L, 2);
            GzTK.TKEventOfException(key, errorString);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Passes a Unity component and an event string to GzTK.checkPlayerEvent, in that order.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int checkPlayerEvent(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 2);
            // Any UnityEngine.Component subclass is accepted in slot 1; a non-component value,
            // such as a plain string, raises a Lua error before the event string is read.
            UnityEngine.Component component = (UnityEngine.Component)ToLua.CheckObject<UnityEngine.Component>(L, 1);
            string strevent = ToLua.CheckString(L, 2);
            GzTK.checkPlayerEvent(component, strevent);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Forwards one string to GzTK.TKEventOfAD_RoleMessage; exactly one argument is accepted.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TKEventOfAD_RoleMessage(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 1);
            GzTK.TKEventOfAD_RoleMessage(ToLua.CheckString(L, 1));
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Chooses between the one-string and two-string GzTK.TKEventClientError overloads by argument
    /// count, the same way TKEvent does. For example, TKEventClientError("a") takes the first
    /// branch, TKEventClientError("a", "b") the second, and any other count reaches the error
    /// below.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TKEventClientError(IntPtr L) {
        try {
            // The count alone selects the overload, so in the two-argument branch both slots must
            // be strings.
            int argCount = LuaDLL.lua_gettop(L);
            if (argCount == 1) {
                GzTK.TKEventClientError(ToLua.CheckString(L, 1));
                return 0;
            }
            if (argCount == 2) {
                string first = ToLua.CheckString(L, 1);
                string second = ToLua.CheckString(L, 2);
                GzTK.TKEventClientError(first, second);
                return 0;
            }
            // Reports a Lua error naming GzTK.TKEventClientError when neither branch matched.
            return LuaDLL.luaL_throw(L, "invalid arguments to method: GzTK.TKEventClientError");
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Backs the __eq metamethod. Lua only consults __eq when both operands are userdata, so a
    /// comparison against nil is decided by Lua itself and never reaches this method.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int op_Equality(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 2);
            // ToObject is used instead of a checked read, so any C# object can come through; the
            // cast to UnityEngine.Object throws for objects of other types, and that exception
            // becomes a Lua error.
            UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // Uses UnityEngine.Object's overloaded == rather than reference identity, so the
            // result follows Unity's equality rules, including its handling of destroyed objects;
            // one boolean is pushed and 1 is returned.
            LuaDLL.lua_pushboolean(L, left == right);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Each getter from here through get_YYB_SUCCESS_YLH_ADS_SHOW backs one of the read-only RegVar
    /// entries and simply returns the current GzTK static string through PushString.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_KEY_GZ(IntPtr L) { return PushString(L, GzTK.TK_KEY_GZ); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_KEY_ZW(IntPtr L) { return PushString(L, GzTK.TK_KEY_ZW); }

    /// <summary>
    /// The three relive-ad event getters are grouped here; like all read-only getters, the value
    /// Lua sees is whatever GzTK holds when the property is read.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_CLICK_RELIVE_AD_VIDEO(IntPtr L) { return PushString(L, GzTK.TKE_CLICK_RELIVE_AD_VIDEO); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_VALID_CLICK_RELIVE_AD_VIDEO(IntPtr L) { return PushString(L, GzTK.TKE_VALID_CLICK_RELIVE_AD_VIDEO); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_CLICK_RELIVE_AD_VIDEO_FAILED(IntPtr L) { return PushString(L, GzTK.TKE_CLICK_RELIVE_AD_VIDEO_FAILED); }

    /// <summary>
    /// Part of the read-only group: Lua can read this key but, having no setter registered, cannot
    /// redirect it to a different event name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_ADVERTISE_COMPLETE_BETWEEN_LAST(IntPtr L) { return PushString(L, GzTK.TKE_ADVERTISE_COMPLETE_BETWEEN_LAST); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_EMAIL_ICON_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_EMAIL_ICON_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_LIEBAO_GAME_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_LIEBAO_GAME_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_NOTICE_BOARD_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_NOTICE_BOARD_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_NIAN_SHOU_ICON_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_NIAN_SHOU_ICON_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_NIAN_SHOU_GLOBAL_REWARD(IntPtr L) { return PushString(L, GzTK.TKE_NIAN_SHOU_GLOBAL_REWARD); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_NIAN_SHOU_PERSONAL_REWARD(IntPtr L) { return PushString(L, GzTK.TKE_NIAN_SHOU_PERSONAL_REWARD); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_KILL_NIAN_SHOU(IntPtr L) { return PushString(L, GzTK.TKE_KILL_NIAN_SHOU); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_EMAIL_REWARD_RECEIVED(IntPtr L) { return PushString(L, GzTK.TKE_EMAIL_REWARD_RECEIVED); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_RECEIVE_EMAIL(IntPtr L) { return PushString(L, GzTK.TKE_RECEIVE_EMAIL); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIRST_READ_EMAIL(IntPtr L) { return PushString(L, GzTK.TKE_FIRST_READ_EMAIL); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_SYNTHESIS_SKIN(IntPtr L) { return PushString(L, GzTK.TKE_1220_SYNTHESIS_SKIN); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_ACTIVITY_PANEL_OPEN(IntPtr L) { return PushString(L, GzTK.TKE_1220_ACTIVITY_PANEL_OPEN); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_AD_EGG_COUNT(IntPtr L) { return PushString(L, GzTK.TKE_1220_AD_EGG_COUNT); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_BUY_EGG_DIAMONDS_COUNT(IntPtr L) { return PushString(L, GzTK.TKE_1220_BUY_EGG_DIAMONDS_COUNT); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_WEEKEND_TEN_NEW(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_WEEKEND_TEN_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_CHRISTMAS_TEN_NEW(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_CHRISTMAS_TEN_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_WEEKEND_ONCE_NEW(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_WEEKEND_ONCE_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_CHRISTMAS_ONCE_NEW(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_CHRISTMAS_ONCE_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_AD_VIDEO_OVER_RELIVE(IntPtr L) { return PushString(L, GzTK.TKE_AD_VIDEO_OVER_RELIVE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_AD_VIDEO_OVER_EGG(IntPtr L) { return PushString(L, GzTK.TKE_AD_VIDEO_OVER_EGG); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_AD_VIDEO_OVER_GIFT_BOX(IntPtr L) { return PushString(L, GzTK.TKE_AD_VIDEO_OVER_GIFT_BOX); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_AD_VIDEO_OVER_THEATE(IntPtr L) { return PushString(L, GzTK.TKE_AD_VIDEO_OVER_THEATE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_AD_AUTO_PLAY_AD(IntPtr L) { return PushString(L, GzTK.TKE_AD_AUTO_PLAY_AD); }

    /// <summary>
    /// The game-over count getters start here; each reads its own GzTK field, so changing one event
    /// name in GzTK affects only the matching Lua property.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_GAME_OVER_COUNT_OFF_LINE(IntPtr L) { return PushString(L, GzTK.TKE_GAME_OVER_COUNT_OFF_LINE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_GAME_OVER_COUNT_LIMIT_TIME(IntPtr L) { return PushString(L, GzTK.TKE_GAME_OVER_COUNT_LIMIT_TIME); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_GAME_OVER_COUNT_UNLIMITED(IntPtr L) { return PushString(L, GzTK.TKE_GAME_OVER_COUNT_UNLIMITED); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_GAME_OVER_COUNT_5V5(IntPtr L) { return PushString(L, GzTK.TKE_GAME_OVER_COUNT_5V5); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_GAME_OVER_COUNT_ROYALE(IntPtr L) { return PushString(L, GzTK.TKE_GAME_OVER_COUNT_ROYALE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_GAME_OVER_COUNT_QUALIFYING(IntPtr L) { return PushString(L, GzTK.TKE_GAME_OVER_COUNT_QUALIFYING); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_GAME_OVER_COUNT_ROOM(IntPtr L) { return PushString(L, GzTK.TKE_GAME_OVER_COUNT_ROOM); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_GAME_OVER_EVENT(IntPtr L) { return PushString(L, GzTK.TKE_GAME_OVER_EVENT); }

    /// <summary>
    /// The advertising and fight "today" and "last time" getters form matched pairs; each name in
    /// Register points to the getter of the same name, and the pairing must be kept when adding new
    /// ones.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_INNER_ADVERTISE_TODAY_EVERY_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_INNER_ADVERTISE_TODAY_EVERY_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_VEDIO_ADVERTISE_TODAY_EVERY_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_VEDIO_ADVERTISE_TODAY_EVERY_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_INNER_ADVERTISE_LAST_TIME_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_INNER_ADVERTISE_LAST_TIME_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_VEDIO_ADVERTISE_LAST_TIME_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_VEDIO_ADVERTISE_LAST_TIME_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_5v5_TODAY_EVERY_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_5v5_TODAY_EVERY_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_5v5_LAST_TIME_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_5v5_LAST_TIME_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_LIMITED_TODAY_EVERY_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_LIMITED_TODAY_EVERY_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_LIMITED_LAST_TIME_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_LIMITED_LAST_TIME_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_UNLIMITED_TODAY_EVERY_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_UNLIMITED_TODAY_EVERY_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_UNLIMITED_LAST_TIME_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_UNLIMITED_LAST_TIME_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_QUALIFY_TODAY_EVERY_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_QUALIFY_TODAY_EVERY_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_QUALIFY_LAST_TIME_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_QUALIFY_LAST_TIME_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_TEAM_LIMITED_TODAY_EVERY_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_TEAM_LIMITED_TODAY_EVERY_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_TEAM_LIMITED_LAST_TIME_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_TEAM_LIMITED_LAST_TIME_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_BATTLE_ROYALE_TODAY_EVERY_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_BATTLE_ROYALE_TODAY_EVERY_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_BATTLE_ROYALE_LAST_TIME_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_BATTLE_ROYALE_LAST_TIME_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_ROOM_ELOW_TODAY_EVERY_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_ROOM_ELOW_TODAY_EVERY_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_ROOM_ELOW_LAST_TIME_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_ROOM_ELOW_LAST_TIME_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_ROOM_EHIGH_TODAY_EVERY_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_ROOM_EHIGH_TODAY_EVERY_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_ROOM_EHIGH_LAST_TIME_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_ROOM_EHIGH_LAST_TIME_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_ROOM_EHOT_TODAY_EVERY_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_ROOM_EHOT_TODAY_EVERY_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_ROOM_EHOT_LAST_TIME_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_ROOM_EHOT_LAST_TIME_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_ROOM_EDARK_TODAY_EVERY_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_ROOM_EDARK_TODAY_EVERY_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIGHT_ROOM_EDARK_LAST_TIME_TIMES(IntPtr L) { return PushString(L, GzTK.TKE_FIGHT_ROOM_EDARK_LAST_TIME_TIMES); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_INSERT_ADVERTISE_START(IntPtr L) { return PushString(L, GzTK.TKE_INSERT_ADVERTISE_START); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_INSERT_ADVERTISE_START_FROM(IntPtr L) { return PushString(L, GzTK.TKE_INSERT_ADVERTISE_START_FROM); }

    /// <summary>
    /// The CDN and protocol timing getters follow the same PushString pattern; they expose strings
    /// only, so any timing numbers are sent through the event methods rather than through these
    /// properties.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_CDN_ERROR(IntPtr L) { return PushString(L, GzTK.TK_CDN_ERROR); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_CDN_SUCCESS(IntPtr L) { return PushString(L, GzTK.TK_CDN_SUCCESS); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_CDN_PARSE_EXCEPTION(IntPtr L) { return PushString(L, GzTK.TK_CDN_PARSE_EXCEPTION); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_CDN_SUCCESS_USE_TIME(IntPtr L) { return PushString(L, GzTK.TK_CDN_SUCCESS_USE_TIME); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_CDN_ERROR_TIME(IntPtr L) { return PushString(L, GzTK.TK_CDN_ERROR_TIME); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_CDN_NOT_SEND_63(IntPtr L) { return PushString(L, GzTK.TK_CDN_NOT_SEND_63); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_TIME_CONSUME_PROTOCOL10(IntPtr L) { return PushString(L, GzTK.TK_TIME_CONSUME_PROTOCOL10); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_TIME_CONSUME_PROTOCOL40(IntPtr L) { return PushString(L, GzTK.TK_TIME_CONSUME_PROTOCOL40); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_TIME_CONSUME_PROTOCOL63(IntPtr L) { return PushString(L, GzTK.TK_TIME_CONSUME_PROTOCOL63); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_TIME_CONSUME_UNLIMITED(IntPtr L) { return PushString(L, GzTK.TK_TIME_CONSUME_UNLIMITED); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_TIME_CONSUME_START_GAME(IntPtr L) { return PushString(L, GzTK.TK_TIME_CONSUME_START_GAME); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_TIME_CONSUME_GET_CDN(IntPtr L) { return PushString(L, GzTK.TK_TIME_CONSUME_GET_CDN); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_DOUBLE_RECHARGE_ACTIVITY(IntPtr L) { return PushString(L, GzTK.TK_DOUBLE_RECHARGE_ACTIVITY); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_OPEN_DOUBLE_RECHARGE_PANEL(IntPtr L) { return PushString(L, GzTK.TK_OPEN_DOUBLE_RECHARGE_PANEL); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NEW_YEAR_ITEM_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_1220_NEW_YEAR_ITEM_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_FIVE_ONE_ITEM_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_1220_FIVE_ONE_ITEM_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_ACTIVITY_ITEM_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_ACTIVITY_ITEM_CLICK); }

    /// <summary>
    /// This getter's Lua name lacks the TKE_ prefix that its neighbour uses; the Lua name is
    /// whatever string Register passes, so scripts must use it exactly as written there.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ONE_EGG_NIU_1220_NUM(IntPtr L) { return PushString(L, GzTK.ONE_EGG_NIU_1220_NUM); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_EGG_NIU_1220_NUMS(IntPtr L) { return PushString(L, GzTK.TKE_EGG_NIU_1220_NUMS); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_QUALIFYING_RANK_PER_DAY(IntPtr L) { return PushString(L, GzTK.TKE_QUALIFYING_RANK_PER_DAY); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_QUALIFYING_RANK_PER_BATTLE(IntPtr L) { return PushString(L, GzTK.TKE_QUALIFYING_RANK_PER_BATTLE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_AD_IOS_TOUTIAO_NOT_PREPARE(IntPtr L) { return PushString(L, GzTK.TKE_AD_IOS_TOUTIAO_NOT_PREPARE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_PIECE_EGG_ONE(IntPtr L) { return PushString(L, GzTK.TKE_PIECE_EGG_ONE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_PIECE_EGG_TEN(IntPtr L) { return PushString(L, GzTK.TKE_PIECE_EGG_TEN); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_AD_LUA_AD_ERROR(IntPtr L) { return PushString(L, GzTK.TKE_AD_LUA_AD_ERROR); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_AD_ERROR_STACK_TRACE(IntPtr L) { return PushString(L, GzTK.TKE_AD_ERROR_STACK_TRACE); }

    /// <summary>
    /// Read-only string exposed to Lua under the name AD_ERROR, taken directly from GzTK.AD_ERROR.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AD_ERROR(IntPtr L) { return PushString(L, GzTK.AD_ERROR); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FILE_VEDIO_TIME_BETWEEN_LAST(IntPtr L) { return PushString(L, GzTK.FILE_VEDIO_TIME_BETWEEN_LAST); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_HOT_ERROR(IntPtr L) { return PushString(L, GzTK.TKE_HOT_ERROR); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_AD_RELIVE_ERROR_NEW(IntPtr L) { return PushString(L, GzTK.TKE_AD_RELIVE_ERROR_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_AD_ERROR_CODE_NEW(IntPtr L) { return PushString(L, GzTK.TKE_AD_ERROR_CODE_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_AD_ROLE_INFO_RELIVE(IntPtr L) { return PushString(L, GzTK.TKE_AD_ROLE_INFO_RELIVE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_AD_ROLE_INFO_EGG(IntPtr L) { return PushString(L, GzTK.TKE_AD_ROLE_INFO_EGG); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_UI_OPEN_EGG(IntPtr L) { return PushString(L, GzTK.TKE_UI_OPEN_EGG); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_CLIENT_LOGIC_ERROR(IntPtr L) { return PushString(L, GzTK.TKE_CLIENT_LOGIC_ERROR); }

    /// <summary>
    /// The ad-fallback getters use the Lua names exactly as written in Register; they are read like
    /// any other read-only string property.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_YLH_INSTER_CAN_NOT_SHOW_SO_SHOW_TOUTIAO(IntPtr L) { return PushString(L, GzTK.YLH_INSTER_CAN_NOT_SHOW_SO_SHOW_TOUTIAO); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TOUTIAO_INSTER_CAN_NOT_SHOW_SO_SHOW_YLH(IntPtr L) { return PushString(L, GzTK.TOUTIAO_INSTER_CAN_NOT_SHOW_SO_SHOW_YLH); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_YLH_CAN_NOT_SHOW_AD_SO_SHOW_TOUTIAO(IntPtr L) { return PushString(L, GzTK.YLH_CAN_NOT_SHOW_AD_SO_SHOW_TOUTIAO); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TOUTIAO_CAN_NOT_SHOW_AD_SO_SHOW_YLH(IntPtr L) { return PushString(L, GzTK.TOUTIAO_CAN_NOT_SHOW_AD_SO_SHOW_YLH); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_YYB_SUCCESS_TOUTIAO_ADS_SHOW(IntPtr L) { return PushString(L, GzTK.YYB_SUCCESS_TOUTIAO_ADS_SHOW); }

    /// <summary>
    /// Last of the read-only getters; everything after this point has a matching setter as well.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_YYB_SUCCESS_YLH_ADS_SHOW(IntPtr L) { return PushString(L, GzTK.YYB_SUCCESS_YLH_ADS_SHOW); }

    /// <summary>
    /// Returns the shared GzTK object to Lua; it is handled separately from the string getters
    /// because it pushes a Unity object rather than text.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_instance(IntPtr L) {
        try {
            // Casting to UnityEngine.Object selects ToLua's Unity-object overload of Push, so the
            // value reaches Lua as a GzTK userdata that works with the metatable registered by
            // Register.
            ToLua.Push(L, (UnityEngine.Object)GzTK.instance);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Reads TK_KEY as it currently stands, which may be a value a Lua script assigned earlier
    /// through set_TK_KEY.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TK_KEY(IntPtr L) { return PushString(L, GzTK.TK_KEY); }

    /// <summary>
    /// Reads the channel field directly; this can differ from what getChannel() returns if that
    /// method computes its result another way.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_channel(IntPtr L) { return PushString(L, GzTK.channel); }

    /// <summary>
    /// Getters from here to get_TKE_1220_SCORE_NEW_YEAR_5V5_NEW pair with setters further down; a
    /// value written by a setter is what the matching getter returns afterwards.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_BUY_NEW_CARD(IntPtr L) { return PushString(L, GzTK.TKE_BUY_NEW_CARD); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_GAME_BUY(IntPtr L) { return PushString(L, GzTK.TKE_GAME_BUY); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_GAME_BUY_COUNT(IntPtr L) { return PushString(L, GzTK.TKE_GAME_BUY_COUNT); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_GAME_BUY_TEST(IntPtr L) { return PushString(L, GzTK.TKE_GAME_BUY_TEST); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIRST_BUY(IntPtr L) { return PushString(L, GzTK.TKE_FIRST_BUY); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_CLICK_6_BUY(IntPtr L) { return PushString(L, GzTK.TKE_CLICK_6_BUY); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_CLICK_3_BUY(IntPtr L) { return PushString(L, GzTK.TKE_CLICK_3_BUY); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_CLICK_6_BUY_FIRSE(IntPtr L) { return PushString(L, GzTK.TKE_CLICK_6_BUY_FIRSE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_CLICK_PLAY_AD_VIDEO(IntPtr L) { return PushString(L, GzTK.TKE_CLICK_PLAY_AD_VIDEO); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_VALID_CLICK_PLAY_AD_VIDEO(IntPtr L) { return PushString(L, GzTK.TKE_VALID_CLICK_PLAY_AD_VIDEO); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_PLAY_AD_VIDEO_FAIL(IntPtr L) { return PushString(L, GzTK.TKE_PLAY_AD_VIDEO_FAIL); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_ADVERTISE_COMPLETE(IntPtr L) { return PushString(L, GzTK.TKE_ADVERTISE_COMPLETE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_ADVERTISE_COMPLETE_OVER_(IntPtr L) { return PushString(L, GzTK.TKE_ADVERTISE_COMPLETE_OVER_); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_START_FORCE_LOGIC(IntPtr L) { return PushString(L, GzTK.TKE_START_FORCE_LOGIC); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_Force_First_Pay_Panel(IntPtr L) { return PushString(L, GzTK.TKE_Force_First_Pay_Panel); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_Force_New_Player_Panel(IntPtr L) { return PushString(L, GzTK.TKE_Force_New_Player_Panel); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FORCE_TO_LIMIT(IntPtr L) { return PushString(L, GzTK.TKE_FORCE_TO_LIMIT); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_FIRST_BUY_PRICE(IntPtr L) { return PushString(L, GzTK.TKE_FIRST_BUY_PRICE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_START_GAME_NUM(IntPtr L) { return PushString(L, GzTK.TKE_START_GAME_NUM); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_LOGIN_NIU_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_1220_LOGIN_NIU_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_BATTEL_ACTIVITY_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_1220_BATTEL_ACTIVITY_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_5V5_ACTIVITY_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_1220_5V5_ACTIVITY_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_LIMTED_ACTIVITY_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_1220_LIMTED_ACTIVITY_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_MAINPENAL_ACTIVITY_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_1220_MAINPENAL_ACTIVITY_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_WEEKEND_ITEM_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_1220_WEEKEND_ITEM_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_CHRISMAS_ITEM_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_1220_CHRISMAS_ITEM_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_WEEKEND_LABEL_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_1220_WEEKEND_LABEL_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_CHRISMAS_LABEL_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_1220_CHRISMAS_LABEL_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_SHOP_TURN_BATTEL(IntPtr L) { return PushString(L, GzTK.TKE_1220_SHOP_TURN_BATTEL); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_WEEKEND_AD(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_WEEKEND_AD); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_WEEKEND_COIN(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_WEEKEND_COIN); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_WEEKEND_ONCE(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_WEEKEND_ONCE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_WEEKEND_TEN(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_WEEKEND_TEN); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_CHRISTMAS_ONCE(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_CHRISTMAS_ONCE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_CHRISTMAS_TEN(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_CHRISTMAS_TEN); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_COIN_NOTENOUGH(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_COIN_NOTENOUGH); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_TO_COIN(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_TO_COIN); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_TO_ACTIVITY(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_TO_ACTIVITY); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_DIAMOND_NOTENOUGH(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_DIAMOND_NOTENOUGH); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_BUY_DIAMOND(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_BUY_DIAMOND); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_SHOW_AD(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_SHOW_AD); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_REWARD(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_REWARD); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NIU_CHANGE_REWARD(IntPtr L) { return PushString(L, GzTK.TKE_1220_NIU_CHANGE_REWARD); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_SCORE_WEKKEND_BATTEL_NEW(IntPtr L) { return PushString(L, GzTK.TKE_1220_SCORE_WEKKEND_BATTEL_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_SCORE_CRISTMAS_BATTEL_NEW(IntPtr L) { return PushString(L, GzTK.TKE_1220_SCORE_CRISTMAS_BATTEL_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_SCORE_WEKKEND_5V5_NEW(IntPtr L) { return PushString(L, GzTK.TKE_1220_SCORE_WEKKEND_5V5_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_SCORE_CRISTMAS_5V5_NEW(IntPtr L) { return PushString(L, GzTK.TKE_1220_SCORE_CRISTMAS_5V5_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_SCORE_WEKKEND_LIMTED_NEW(IntPtr L) { return PushString(L, GzTK.TKE_1220_SCORE_WEKKEND_LIMTED_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_SCORE_CRISTMAS_LIMTED_NEW(IntPtr L) { return PushString(L, GzTK.TKE_1220_SCORE_CRISTMAS_LIMTED_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_CLICK_WEEKEND_EGG_TYPE_BTN(IntPtr L) { return PushString(L, GzTK.TKE_1220_CLICK_WEEKEND_EGG_TYPE_BTN); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_CLICK_DOUBLE_EGG_TYPE_BTN(IntPtr L) { return PushString(L, GzTK.TKE_1220_CLICK_DOUBLE_EGG_TYPE_BTN); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_BUY_EGG_COUNT(IntPtr L) { return PushString(L, GzTK.TKE_1220_BUY_EGG_COUNT); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NEW_YEAR_LABEL_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_1220_NEW_YEAR_LABEL_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_FIVE_ONE_CLICK(IntPtr L) { return PushString(L, GzTK.TKE_1220_FIVE_ONE_CLICK); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NEW_YEAR_ONCE(IntPtr L) { return PushString(L, GzTK.TKE_1220_NEW_YEAR_ONCE); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_NEW_YEAR_TEN(IntPtr L) { return PushString(L, GzTK.TKE_1220_NEW_YEAR_TEN); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_SCORE_NEW_YEAR_BATTEL_NEW(IntPtr L) { return PushString(L, GzTK.TKE_1220_SCORE_NEW_YEAR_BATTEL_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_SCORE_NEW_YEAR_LIMTED_NEW(IntPtr L) { return PushString(L, GzTK.TKE_1220_SCORE_NEW_YEAR_LIMTED_NEW); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TKE_1220_SCORE_NEW_YEAR_5V5_NEW(IntPtr L) { return PushString(L, GzTK.TKE_1220_SCORE_NEW_YEAR_5V5_NEW); }

    /// <summary>
    /// Lets Lua replace GzTK.instance; the next get_instance and any C# code reading GzTK.instance
    /// see the new object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_instance(IntPtr L) {
        try {
            // The new value is taken from slot 2 and must be a GzTK; a different type raises a Lua
            // error and leaves the existing instance in place.
            GzTK.instance = (GzTK)ToLua.CheckObject<GzTK>(L, 2);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Writes the string assigned in Lua, as in GzTK.TK_KEY = "value", into the GzTK static field
    /// through AssignString.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TK_KEY(IntPtr L) { return AssignString(L, v => GzTK.TK_KEY = v); }

    /// <summary>
    /// Assigning channel from Lua overwrites the static field for all later readers, both
    /// get_channel and C# code that uses GzTK.channel.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_channel(IntPtr L) { return AssignString(L, v => GzTK.channel = v); }

    /// <summary>
    /// The setters from here on all follow the AssignString pattern: the lambda is the only thing
    /// that differs, naming the GzTK field that receives the checked string.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_BUY_NEW_CARD(IntPtr L) { return AssignString(L, v => GzTK.TKE_BUY_NEW_CARD = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_GAME_BUY(IntPtr L) { return AssignString(L, v => GzTK.TKE_GAME_BUY = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_GAME_BUY_COUNT(IntPtr L) { return AssignString(L, v => GzTK.TKE_GAME_BUY_COUNT = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_GAME_BUY_TEST(IntPtr L) { return AssignString(L, v => GzTK.TKE_GAME_BUY_TEST = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_FIRST_BUY(IntPtr L) { return AssignString(L, v => GzTK.TKE_FIRST_BUY = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_CLICK_6_BUY(IntPtr L) { return AssignString(L, v => GzTK.TKE_CLICK_6_BUY = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_CLICK_3_BUY(IntPtr L) { return AssignString(L, v => GzTK.TKE_CLICK_3_BUY = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_CLICK_6_BUY_FIRSE(IntPtr L) { return AssignString(L, v => GzTK.TKE_CLICK_6_BUY_FIRSE = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_CLICK_PLAY_AD_VIDEO(IntPtr L) { return AssignString(L, v => GzTK.TKE_CLICK_PLAY_AD_VIDEO = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_VALID_CLICK_PLAY_AD_VIDEO(IntPtr L) { return AssignString(L, v => GzTK.TKE_VALID_CLICK_PLAY_AD_VIDEO = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_PLAY_AD_VIDEO_FAIL(IntPtr L) { return AssignString(L, v => GzTK.TKE_PLAY_AD_VIDEO_FAIL = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_ADVERTISE_COMPLETE(IntPtr L) { return AssignString(L, v => GzTK.TKE_ADVERTISE_COMPLETE = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_ADVERTISE_COMPLETE_OVER_(IntPtr L) { return AssignString(L, v => GzTK.TKE_ADVERTISE_COMPLETE_OVER_ = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_START_FORCE_LOGIC(IntPtr L) { return AssignString(L, v => GzTK.TKE_START_FORCE_LOGIC = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_Force_First_Pay_Panel(IntPtr L) { return AssignString(L, v => GzTK.TKE_Force_First_Pay_Panel = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_Force_New_Player_Panel(IntPtr L) { return AssignString(L, v => GzTK.TKE_Force_New_Player_Panel = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_FORCE_TO_LIMIT(IntPtr L) { return AssignString(L, v => GzTK.TKE_FORCE_TO_LIMIT = v); }

    /// <summary>
    /// Even though the Lua name mentions a price, this setter stores a string, and a Lua number
    /// passed here is checked as a string rather than stored as a number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_FIRST_BUY_PRICE(IntPtr L) { return AssignString(L, v => GzTK.TKE_FIRST_BUY_PRICE = v); }

    /// <summary>
    /// Overwrites the event name used for the start-game count; later reads through
    /// get_TKE_START_GAME_NUM return the new string.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_START_GAME_NUM(IntPtr L) { return AssignString(L, v => GzTK.TKE_START_GAME_NUM = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_LOGIN_NIU_CLICK(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_LOGIN_NIU_CLICK = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_BATTEL_ACTIVITY_CLICK(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_BATTEL_ACTIVITY_CLICK = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_5V5_ACTIVITY_CLICK(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_5V5_ACTIVITY_CLICK = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_LIMTED_ACTIVITY_CLICK(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_LIMTED_ACTIVITY_CLICK = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_MAINPENAL_ACTIVITY_CLICK(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_MAINPENAL_ACTIVITY_CLICK = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_WEEKEND_ITEM_CLICK(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_WEEKEND_ITEM_CLICK = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_CHRISMAS_ITEM_CLICK(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_CHRISMAS_ITEM_CLICK = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_WEEKEND_LABEL_CLICK(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_WEEKEND_LABEL_CLICK = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_CHRISMAS_LABEL_CLICK(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_CHRISMAS_LABEL_CLICK = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_SHOP_TURN_BATTEL(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_SHOP_TURN_BATTEL = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_WEEKEND_AD(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_WEEKEND_AD = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_WEEKEND_COIN(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_WEEKEND_COIN = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_WEEKEND_ONCE(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_WEEKEND_ONCE = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_WEEKEND_TEN(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_WEEKEND_TEN = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_CHRISTMAS_ONCE(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_CHRISTMAS_ONCE = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_CHRISTMAS_TEN(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_CHRISTMAS_TEN = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_COIN_NOTENOUGH(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_COIN_NOTENOUGH = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_TO_COIN(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_TO_COIN = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_TO_ACTIVITY(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_TO_ACTIVITY = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_DIAMOND_NOTENOUGH(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_DIAMOND_NOTENOUGH = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_BUY_DIAMOND(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_BUY_DIAMOND = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_SHOW_AD(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_SHOW_AD = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_REWARD(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_REWARD = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NIU_CHANGE_REWARD(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NIU_CHANGE_REWARD = v); }

    /// <summary>
    /// The score-event setters keep the spelling of their Lua names exactly as registered; a script
    /// using a corrected spelling would address a name that Register never bound.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_SCORE_WEKKEND_BATTEL_NEW(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_SCORE_WEKKEND_BATTEL_NEW = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_SCORE_CRISTMAS_BATTEL_NEW(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_SCORE_CRISTMAS_BATTEL_NEW = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_SCORE_WEKKEND_5V5_NEW(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_SCORE_WEKKEND_5V5_NEW = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_SCORE_CRISTMAS_5V5_NEW(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_SCORE_CRISTMAS_5V5_NEW = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_SCORE_WEKKEND_LIMTED_NEW(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_SCORE_WEKKEND_LIMTED_NEW = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_SCORE_CRISTMAS_LIMTED_NEW(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_SCORE_CRISTMAS_LIMTED_NEW = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_CLICK_WEEKEND_EGG_TYPE_BTN(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_CLICK_WEEKEND_EGG_TYPE_BTN = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_CLICK_DOUBLE_EGG_TYPE_BTN(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_CLICK_DOUBLE_EGG_TYPE_BTN = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_BUY_EGG_COUNT(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_BUY_EGG_COUNT = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NEW_YEAR_LABEL_CLICK(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NEW_YEAR_LABEL_CLICK = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_FIVE_ONE_CLICK(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_FIVE_ONE_CLICK = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NEW_YEAR_ONCE(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NEW_YEAR_ONCE = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_NEW_YEAR_TEN(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_NEW_YEAR_TEN = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_SCORE_NEW_YEAR_BATTEL_NEW(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_SCORE_NEW_YEAR_BATTEL_NEW = v); }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_SCORE_NEW_YEAR_LIMTED_NEW(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_SCORE_NEW_YEAR_LIMTED_NEW = v); }

    /// <summary>
    /// Last writable property; a new writable event name needs a getter, a setter like this one,
    /// and a RegVar line between BeginClass and EndClass in Register.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TKE_1220_SCORE_NEW_YEAR_5V5_NEW(IntPtr L) { return AssignString(L, v => GzTK.TKE_1220_SCORE_NEW_YEAR_5V5_NEW = v); }
}
