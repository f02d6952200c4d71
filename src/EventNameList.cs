/// <summary>
/// Lists the event identifiers that EventDispatcher listeners are registered under and fired with,
/// and EventNameListWrap exposes it to Lua. No member has an explicit value, so each is numbered by
/// declaration order from 0: eEventNone is 0 and eEventRefreshLoginCircle is 44. Lua code that
/// passes raw integers through IntToEnum depends on this order, so inserting or moving a member
/// renumbers every member after it.
/// </summary>
public enum EventNameList
{
    eEventNone,
    eEventUpdateScore,
    eEventTest,
    eEventBabyShoot,
    eEventBabyMove,
    /// <summary>
    /// eEventCount is sixth, so its value is 5, not the number of members.
    /// </summary>
    eEventCount,
    eEventTipsSkill,
    eEventTipsDefeat,
    eEventUIWarningEnd,
    eEventUIHideLoginView,
    eEventUpdateDelayTime,//推荐页面右下角显示内容
    eEventMoveEnd,
    eEventNameChanged,
    eEvent5v5DataChanged,
    eEventUpdateIdUI,//update resource
    eEventUpdateFirstChargeState,
    eEventUpdateOneUnlimitedMode,
    eEventUpdateBattleRoyaleState,
    eEventOnTouch,
    eEventRefreshSkinShopRedDot,
    eEventStartGuide,
    eEventRefreshLanguage,                      //刷新语言
    eEventRefreshQualifyingOpenTime,            //刷新安比奖开启时间
    eEventRefreshHomeGlodAndDiamond,            //刷新首页金币钻石显示
    eEventBuyHeroActivities_Over,               //购买英雄活动结束
    eEventBuyHeroActivities_GetProductData,     //购买英雄活动获取到商品数据
    eEventBuyHeroActivities_BuySuccsee,         //购买英雄活动获取购买成功了
    eEventBuyHeroActivities_RefreshTime,        //购买英雄活动刷新界面倒计时
    eEventChristmasUpdate,//Christmas update
    eEventSevenActivityUpdate,//双旦七日活动更新
    eEventNewPlayerCardBtnUpdate,       //新手卡按钮更新
    eEventChirsBtn,                     //货币按钮知道
    eEventNianShouBtn,                  //年兽入口
    eEventActivityScore,                //活动悬浮窗
    eEventWeekendActivityBtnRefresh,    //周末活动入口按钮刷新
    eEventActivityEggBtnRefresh,        //扭蛋活动入口刷新
    eEventActivityMatchTitleRefresh,    //在副本进入活动详细面板的时候会被触发
    eEventActivityPanelDiamondAndGoldRefresh, //活动商店需要刷新的钻石和金币
    eEventGetEggEffectRefresh,          //领取扭蛋活动奖励时，抽到皮肤需要发送刷新首页英雄皮肤
    eEventRefreshEmailRedot,            //邮箱红点
    eEventRefreshNianShouMark,          //除夕年兽副本一周结束点击右上角按钮后会触发，用来刷新下面什么时候刷新的时间
    eEventShowDoubleRechargeRedDot,     //显示双返红点
    eEventRefreshUiTheatre,              //首页剧情刷新
    eEventRefreshAvoidAdIcon,       //刷新首页上免广告图标
    eEventRefreshLoginCircle,       //刷新首页上登录签到红点
}
