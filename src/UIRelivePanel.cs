/*
 * Runs the screen that lets a dead player revive or give up. Start prices a diamond revive and a
 * coin revive, each a base cost grown by a power of the number of revives so far, and stores both
 * prices in TempNetData. It fills in the labels, picks which revive buttons to show from ad
 * readiness and the revive type, and starts a countDown tick every 0.1 s. Each handler stops that
 * tick. The diamond, coin and ad paths then check an online time limit measured from
 * m_nShowRevivePanelTime, and on success call gotoRelive, which restores the online session or
 * rebuilds the offline player. Every path that ends the game calls getFinalScore before
 * GameConfigs.GameOver, so the score is stored first.
 */
using System;
using UnityEngine;
using System.Text;




using ICSharpCode.SharpZipLib.GZip;
using LitJson;

public class UIRelivePanel : MonoBehaviour
{
    public UILabel m_labelReliveTips;
    public UILabel m_labelCountDown;
    public UILabel m_labelCountDownShadow;
    public UILabel m_labelReliveCost;
    public UILabel m_labelReliveCost2;
    public UILabel m_labelReliveCoinCost3;
    public UILabel m_labelRelive;
    public UILabel m_labelRelive2;
    public UILabel m_labelFreeRelive;
    public UILabel m_labelCoinRelive;

	public UISprite m_spr360;

    public UIButton m_btnRelive;
    public UIButton m_btnRelive2;
    public UIButton m_btnFreeRelive;
    public UIButton m_btnReliveCoin;
    public UILabel m_labelDiamondNum;
    public UILabel m_labelCoinNum;
    /// <summary>
    /// Seconds since DateTime.MinValue (Ticks / 10,000,000) taken when Start ran. Every timeout
    /// check subtracts this from the current second.
    /// </summary>
    private long m_nShowRevivePanelTime;
    /// <summary>
    /// Countdown in tenths of a second: countDown takes one off every 0.1 s, so 200 lasts 20
    /// seconds. setCountDownTime can replace it, and the store panels receive its current value
    /// through SetFromType.
    /// </summary>
    private int m_nCountDownTime = 200;
    /// <summary>
    /// The field initialiser fetches the instance when the component is constructed. Start,
    /// onClickAdVideBtn and the failure branch all go through this same object, keyed by this
    /// class's type name.
    /// </summary>
    public GzAdEventSta adEvent = GzAdEventSta.Instance();
    /// <summary>
    /// Set in Start from the child "bg/Return" and made visible by ShowReturnBtn five seconds
    /// later.
    /// </summary>
    public GameObject returnButton;
    void Start() {
        
        // If the child path is missing, Find returns null and the .gameObject access throws. That
        // aborts the rest of Start, including the countdown and the pricing.
        returnButton = transform.Find("bg/Return").gameObject;
        // Invoke finds the method by name, so renaming ShowReturnBtn silently stops the button
        // from appearing.
        Invoke("ShowReturnBtn", 5f);
        Singleton<AdsManager>.Instance.ShowBannerAd();
        this.adEvent.clearFail();
        // Starts ticking at once and then every 0.1 s. Each handler cancels it by the string
        // "countDown", so the string and the method name must stay equal.
        InvokeRepeating("countDown", 0f, 0.1f);
        // Price = base × pow^ReliveTimes. For example, base 10, pow 2 and 2 earlier revives give
        // 10 × 4 = 40. The result is stored so that onClickReliveBtn charges the same figure the
        // label shows.
        double diamondCost = Singleton<TempNetData>.Instance.revieviveBaseDiamoud*Math.Pow(Singleton<TempNetData>.Instance.revivePow, (double)Singleton<TempNetData>.Instance.ReliveTimes);
        Singleton<TempNetData>.Instance.ReliveDiamondCost = diamondCost;
        
         // Same formula, but the cast truncates toward zero: base 15, pow 1.5 and one revive give
         // 22.5, which becomes 22.
         int coinCost =(int) (Singleton<TempNetData>.Instance.reviveBaseCoin * Math.Pow(Singleton<TempNetData>.Instance.revivePow, Singleton<TempNetData>.Instance.ReliveTimes));
        Singleton<TempNetData>.Instance.ReliveCoinCost = coinCost;

        m_labelReliveCost.text = Singleton<TempNetData>.Instance.ReliveDiamondCost.ToString();
        m_labelReliveCoinCost3.text = Singleton<TempNetData>.Instance.ReliveCoinCost.ToString();
        m_labelDiamondNum.text = Singleton<UserDataManager>.Instance.DiamondNum.ToString();
        m_labelCoinNum.text = Singleton<UserDataManager>.Instance.CoinNum.ToString();
        

        // DateTime.Now is local time, so a change to the device clock while the panel is open
        // shifts every elapsed-time check below.
        long now = DateTime.Now.Ticks;
        m_nShowRevivePanelTime = now / 10000000;
        // Below MaxLevel, currLevel is used as an index into m_expList, so that list needs an
        // entry for every level under MaxLevel.
        int currLevel = Singleton<LevelManager>.Instance.getLevel();
        //升级判断
        if (currLevel >= Singleton<LevelManager>.Instance.MaxLevel)
        {
            // At or above MaxLevel there is no next threshold, so the generic tip is shown and
            // m_expList is never indexed.
            if ((m_labelReliveTips != null))
            {
                this.m_labelReliveTips.text = Singleton<LanguageManager>.Instance.getLanguageByTID("revive_desc_2");
            }
        }
        else if (Singleton<LevelManager>.Instance.CurrentExp + 5f >= Singleton<LevelManager>.Instance.m_expList[currLevel])
        {
 
            // Reached when the player is within 5 exp of the next threshold. For example,
            // threshold 100 and CurrentExp 97 give 97 + 5 ≥ 100.
            string text = Singleton<LanguageManager>.Instance.getLanguageByTID("revive_desc_1");

            if ((m_labelReliveTips != null))
            {
                // The localised text takes two arguments: the remaining exp × 10 and "Lv" plus the
                // next level. With the numbers above and currLevel 4, these are 30 and "Lv5".
                this.m_labelReliveTips.text = string.Format(text, (Singleton<LevelManager>.Instance.m_expList[currLevel] - Singleton<LevelManager>.Instance.CurrentExp) * 10f, new StringBuilder().Append("Lv").Append((int)(currLevel + 1)).ToString());
            }
        }
        else
        {
            if ((m_labelReliveTips != null))
            {
                this.m_labelReliveTips.text = Singleton<LanguageManager>.Instance.getLanguageByTID("revive_desc_2");
            }
        }
        m_labelRelive.text = Singleton<LanguageManager>.Instance.getLanguageByTID("button_revive");
        m_labelRelive2.text = Singleton<LanguageManager>.Instance.getLanguageByTID("button_revive");
        m_labelFreeRelive.text = Singleton<LanguageManager>.Instance.getLanguageByTID("button_revive_free_watch_video");
        m_labelCoinRelive.text = Singleton<LanguageManager>.Instance.getLanguageByTID("button_revive");
        // A value of 1 selects the first branch, which changes buttons only when the video is not
        // ready. Any other value selects the index-based branch below.
        int bFirstReliveByAd = Singleton<NativeDataManager>.Instance.getFirstReliveByAd();
        Debugger.Log("liming : bFirstReliveByAd : " + bFirstReliveByAd);
        // When the video is ready, no button is touched, so the panel keeps the buttons its prefab
        // has active; only the ready analytics are sent.
        if (bFirstReliveByAd == 1) {
            bool bvideo = Singleton<AdsManager>.Instance.loginVideoIsCanShow();
            if (!bvideo) {
                Debugger.Log("liming : 广告未准备好");
                if (m_btnRelive != null) {
                    m_btnRelive.gameObject.SetActive(true);
                }
                // Type 1, or platform video support, shows the free button. Type 2 hides it, and
                // any other type leaves it as it is. This branch does not test m_btnFreeRelive for
                // null, so the field must be assigned.
                if (Singleton<TempNetData>.Instance.battleReviveType == 1 || GzAdManager.IsSupportVedioAd())
                {
                    m_btnFreeRelive.gameObject.SetActive(true);
                }
                else if (Singleton<TempNetData>.Instance.battleReviveType == 2)
                {
                    m_btnFreeRelive.gameObject.SetActive(false);
                }

                if (m_btnRelive2 != null) {
                    m_btnRelive2.gameObject.SetActive(false);
                }
                // Each report is a pair: a general ad event and then the outcome (error code or
                // ready). OnNet picks the online or the offline scene.
                if (Singleton<GameValues>.Instance.OnNet)
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ONLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD);
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ONLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_ERRORCODE);
                }
                else
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_OFFLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD);
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_OFFLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_ERRORCODE);
                }

                
            }
            else
            {
                if (Singleton<GameValues>.Instance.OnNet)
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ONLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD);
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ONLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_READY);
                }
                else
                {
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_OFFLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD);
                    InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_OFFLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_READY);
                }
            }
        } else {
            // Network and video readiness are read here for the button choice and then queried
            // again in the analytics block below.
            bool bNet = DeviceHelper.isNetworkReady();
            bool bvideo = Singleton<AdsManager>.Instance.loginVideoIsCanShow();
            Debugger.Log(new StringBuilder().Append("liming : net is ").Append(bNet).Append(" video is ").Append(bvideo)
                .Append(" revive times is ").Append(Singleton<TempNetData>.Instance.ReliveTimes)
                .Append(" video index is ").Append(Singleton<TempNetData>.Instance.ReliveByAdVideoIndex).ToString());
            // The fallback buttons are shown when the network or the video is unavailable, or when
            // this showing is not a multiple of ReliveByAdVideoIndex. With index 3, showing 4
            // gives 4 % 3 = 1 (fallback) and showing 6 gives 0 (ad-eligible). The != 0 test comes
            // first, so a zero index never reaches the modulo and cannot throw
            // DivideByZeroException.
            if (!bNet || !bvideo || (Singleton<TempNetData>.Instance.ReliveByAdVideoIndex != 0 && Singleton<TempNetData>.Instance.ShowRevivePanelTimes % Singleton<TempNetData>.Instance.ReliveByAdVideoIndex != 0)) {
                if (m_btnRelive != null) {
                    m_btnRelive.gameObject.SetActive(true);
                }
                // Type 1 or video support swaps in the free button and hides the coin button; type
                // 2 does the opposite. Any other type changes neither.
                if (m_btnFreeRelive != null) {
                    if (Singleton<TempNetData>.Instance.battleReviveType == 1 || GzAdManager.IsSupportVedioAd())
                    {
                        m_btnFreeRelive.gameObject.SetActive(true);
                        m_btnReliveCoin.gameObject.SetActive(false);
                    }
                    else if(Singleton<TempNetData>.Instance.battleReviveType ==2)
                    {
                        m_btnReliveCoin.gameObject.SetActive(true);
                        m_btnFreeRelive.gameObject.SetActive(false);
                    }
                }
                if (m_btnRelive2 != null) {
                    m_btnRelive2.gameObject.SetActive(false);
                }
            }
            // This is the complement of the index part above: index 0 counts every showing. Ad
            // analytics are sent only for eligible showings, and report an error code or ready
            // according to a fresh network and video check.
            if (Singleton<TempNetData>.Instance.ReliveByAdVideoIndex == 0 || Singleton<TempNetData>.Instance.ShowRevivePanelTimes % Singleton<TempNetData>.Instance.ReliveByAdVideoIndex == 0) {

                if (!DeviceHelper.isNetworkReady() || !Singleton<AdsManager>.Instance.loginVideoIsCanShow()) {
                    if (Singleton<GameValues>.Instance.OnNet)
                    {
                        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ONLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD);
                        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ONLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_ERRORCODE);
                    }
                    else
                    {
                        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_OFFLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD);
                        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_OFFLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_ERRORCODE);
                    }
                }
                else
                {
                    if (Singleton<GameValues>.Instance.OnNet)
                    {
                        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ONLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD);
                        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ONLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_READY);
                    }
                    else
                    {
                        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_OFFLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD);
                        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_OFFLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_READY);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Unity calls this with true when the app goes to the background and with false when it
    /// returns. Only the return runs the timeout check.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (!isPause)
        {
            long now = DateTime.Now.Ticks;
            long nowSec = now / 10000000;
            // The limit is ReviveTimeout minus 30 seconds. With a timeout of 60, being away 31
            // seconds gives 31 > 30 and ends the game.
            if ((nowSec - m_nShowRevivePanelTime) > (Singleton<TempNetData>.Instance.ReviveTimeout-30))
            {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("tips_watch_video_overtime"), new Vector3(0, Screen.height / 10f * 2, 0), false);
                getFinalScore();
                UIManager.PopUI();
                GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);
            }
            // Restarts the tick from the stored count, so the on-screen timer does not count time
            // spent paused; only the wall-clock check above does.
            InvokeRepeating("countDown", 0f, 0.1f);
        }
        else
        {
            // Stopping the tick freezes the visible countdown while the app is in the background.
            CancelInvoke("countDown");
        }
    }

    void countDown()
    {
            m_nCountDownTime--;
        if ((m_spr360 != null))
        {
            // The tenths digit drives the ring. A count of 157 gives 7 and a fill of 0.7; a count
            // of 150 gives 0 and is shown full, so the ring sweeps once per second.
            int num = m_nCountDownTime % 10;
            m_spr360.fillAmount = (num == 0 ? 1f : (float)num * 1f / 10f);
        }
            // Time has run out, which counts as giving up. The score is stored and reported, the
            // game time is reported rounded down to a multiple of 10, and the panel is popped
            // before the game is ended.
            if (m_nCountDownTime <= 0) {
                int nFinalScore = getFinalScore();
                UmengUtils.m_builder.SendMessageByID(GAEventType.SCORE, nFinalScore.ToString());

                int gameTime = Singleton<UmengDataManager>.Instance.getCurrentGameTime();
                // Integer division rounds down to a multiple of ten: 57 becomes 50.
                gameTime = 10 * (gameTime / 10);
                UmengUtils.m_builder.SendMessageByID(GAEventType.EACHTIME, gameTime.ToString());

                UIManager.PopUI();

                InfocUtils.ReportRelive(InfocUtils.RELIVE_TYPE.RELIVE_TYPE_GIVE_UP);

                GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);

            }
            // Shows whole seconds rounded up: a count of 157 shows 16, counts from 1 to 10 show 1,
            // and 0 shows 0.
            m_labelCountDown.text = Mathf.Ceil(m_nCountDownTime * 1f / 10f).ToString();
            m_labelCountDownShadow.text = Mathf.Ceil(m_nCountDownTime * 1f / 10f).ToString();
    }

    /// <summary>
    /// Works out the final score, stores it as final and best, raises the per-arena record when it
    /// is beaten, and sends analytics. Its callers run it for this side effect even when they
    /// ignore the result.
    /// </summary>
    private int getFinalScore() {
        int nFinalScore = 0;
        {
            if (Singleton<GameValues>.Instance.OnNet)
            {
                // Online score = TempNetData.score × onNetTimes × the arena multiplier. For
                // example, 1234 × 1 × 2 = 2468.
                nFinalScore = Singleton<TempNetData>.Instance.score;
                nFinalScore *= Singleton<AgeManager>.Instance.onNetTimes;
                nFinalScore *= Singleton<AgeManager>.Instance.getArenaTimes();
                Singleton<UserDataManager>.Instance.setFinalScore(nFinalScore);
                Singleton<UserDataManager>.Instance.setBestScore(nFinalScore);
                Singleton<UserDataManager>.Instance.setBattleBestScore(nFinalScore);
                // arenaType is cast to an index into arenaList, so it must be within that list.
                // The record is written and saved only when the new score is strictly higher.
                if (Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].maxonlineScore < nFinalScore)
                {
                    Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].maxonlineScore = nFinalScore;
                    Singleton<UserDataManager>.Instance.SaveArenaData();
                }
                // Rounds down to a multiple of 100 (2468 becomes 2400). Because the variable is
                // reassigned, the online path returns this rounded value while the stored scores
                // keep the exact one.
                nFinalScore = 100 * (nFinalScore / 100);
                UmengUtils.m_builder.SendMessageByID(GAEventType.NETSCORE, nFinalScore.ToString());

                int gameTime = Singleton<UmengDataManager>.Instance.getCurrentGameTime();
                gameTime = 10 * (gameTime / 10);
                UmengUtils.m_builder.SendMessageByID(GAEventType.NETEACHTIME, gameTime.ToString());

            }
            else
            {
                // Offline score = LevelManager.totalCount × the arena multiplier. It is returned
                // unrounded, and the arena record is saved before the best scores are set.
                nFinalScore = Singleton<LevelManager>.Instance.totalCount;
                nFinalScore *= Singleton<AgeManager>.Instance.getArenaTimes();
                if (Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].maxofflineScore < nFinalScore)
                {
                    Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].maxofflineScore = nFinalScore;
                    Singleton<UserDataManager>.Instance.SaveArenaData();
                }
                Singleton<UserDataManager>.Instance.setFinalScore(nFinalScore);
                Singleton<UserDataManager>.Instance.setBestScore(nFinalScore);
                Singleton<UserDataManager>.Instance.setAIBestScore(nFinalScore);
            }
        }
        return nFinalScore;
    }

    public void onClickCloseBtn() {
        // Setting ReliveTimes back to 0 makes the next run price revives from the base cost again.
        Singleton<TempNetData>.Instance.ReliveTimes = 0;
        
        Debugger.LogError("关闭置零"+ Singleton<TempNetData>.Instance.ReliveTimes);
        InfocUtils.ReportRelive(InfocUtils.RELIVE_TYPE.RELIVE_TYPE_GIVE_UP);

        // The tick is stopped before the panel is popped so that it cannot end the game a second
        // time.
        CancelInvoke("countDown");
        getFinalScore();
        UIManager.PopUI();

        GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);
        // Removes the banner that Start showed.
        Singleton<AdsManager>.Instance.DestroyBannerAd();
    }

    public void onClickReliveBtn() {
        
        if (DebugRelive()) {
            return;
        }
        // Reads the price stored by Start, or by the last successful diamond revive, not a freshly
        // computed value.
        double nCostDiamond = Singleton<TempNetData>.Instance.ReliveDiamondCost;
        if (Singleton<UserDataManager>.Instance.DiamondNum < nCostDiamond) {
                // Online, a shortfall ends the game at once. Offline, the panel is replaced by a
                // dialog that offers the store.
                if (Singleton<GameValues>.Instance.OnNet)
                {
                    Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("tips_revive_diamond_notenough"), new Vector3(0, Screen.height / 10f * 2, 0), false);
                    getFinalScore();
                    UIManager.PopUI();
                    GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);
                }
                else
                {
                    // The tick is stopped because this panel is popped. m_nCountDownTime keeps its
                    // value so it can be handed to the store below.
                    CancelInvoke("countDown");
                    UIManager.PopUI();
                    UIClass uic = UIManager.CreateUI(UIType.UI_CommonTips);
                    CommonTips commonTips = uic.obj.GetComponent<CommonTips>();
                    string content = Singleton<LanguageManager>.Instance.getLanguageByTID("gems_not_enough_desc");
                    
                    // The centre button pops the dialog, also pops a gold-coin store if one is on
                    // top, and opens the diamond store; the revive type picks the panel the store
                    // returns to. The left button pops the dialog, stores the score, pops again
                    // and ends the game.
                    commonTips.SetTips(TipsType.SINGLE_BUTTON, content, delegate(TpisClickType clickType)
                    {
                        if (clickType == TpisClickType.CENTER_BUTTON)
                        {
                            Singleton<AudioManager>.Instance.playButton();
                            UIManager.PopUI();
                            if(UIManager.GetStackTopUIType()==UIType.UI_GlodCoinStore)
                            {
                               UIManager.PopUI();
                            }
                            UIClass uic1 = UIManager.CreateUI(UIType.UI_DiamondStore);
                            StorePanelManager spm = uic1.obj.GetComponent<StorePanelManager>();
                            if (Singleton<TempNetData>.Instance.battleReviveType == 1 || GzAdManager.IsSupportVedioAd())
                            {
                                spm.SetFromType(UIType.UI_RelivePanel, m_nCountDownTime);
                            }
                            else if (Singleton<TempNetData>.Instance.battleReviveType == 2)
                            {
                                spm.SetFromType(UIType.UI_RelivePanel2, m_nCountDownTime);
                            }
                        }
                        else if (clickType == TpisClickType.LEFT_BUTTON)
                        {
                            UIManager.PopUI();
                            getFinalScore();
                            UIManager.PopUI();
                            GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);
                        }
                    });
                    string okBtnStr = Singleton<LanguageManager>.Instance.getLanguageByTID("not_enough_button_buy");
                    string cancelBtnStr = Singleton<LanguageManager>.Instance.getLanguageByTID("button_cancel");
                    commonTips.SetSingleButtonText(okBtnStr);
                    // Unity objects test false when null or destroyed. The joysticks are disabled
                    // while the dialog is up, and gotoRelive enables them again.
                    if (Singleton<GameValues>.Instance.moveJoy)
                    {
                        Singleton<GameValues>.Instance.moveJoy.GetComponent<EasyJoystick>().enabled = false;
                    }
                    if (Singleton<GameValues>.Instance.arrowJoy)
                    {
                        Singleton<GameValues>.Instance.arrowJoy.GetComponent<EasyJoystick>().enabled = false;
                    }
                }
                    return;
        }
        else {
            // The tick is stopped before the server request so that the timer cannot end the game
            // while the request is pending.
            CancelInvoke("countDown");
            if (Singleton<GameValues>.Instance.OnNet) {
                long now = DateTime.Now.Ticks;
                long nowSec = now / 10000000;
                // Online only: the revive is refused before any diamonds are spent once elapsed
                // time passes ReviveTimeout minus 30. gotoRelive later checks the full
                // ReviveTimeout, so a request started just inside this limit can still pass there.
                if ((nowSec - m_nShowRevivePanelTime) > (Singleton<TempNetData>.Instance.ReviveTimeout-30)) {
                    Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("tips_watch_video_overtime"), new Vector3(0, Screen.height / 10f * 2, 0), false);
                    getFinalScore();
                    UIManager.PopUI();
                    GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);
                    return;
                }
            }
            // Both outcomes hide the loading indicator. On success the new balances come from
            // UserDataManager, which implies the request has already updated them.
            Singleton<CommonHttpManager>.Instance.reliveByDiamond(nCostDiamond, delegate(bool bSuccess, int errorCode)
            {
                UIManager.showLoading(false, true);
                if (bSuccess)
                {
                    InfocUtils.ReportRelive(InfocUtils.RELIVE_TYPE.RELIVE_TYPE_DIAMOND);
                    InfocUtils.ReportDiamondUse(InfocUtils.DIAMOND_USE_TYPE.DIAMOND_USE_TYPE_RELIVE, (int)nCostDiamond);
                    m_labelDiamondNum.text = Singleton<UserDataManager>.Instance.DiamondNum.ToString();
                    m_labelCoinNum.text = Singleton<UserDataManager>.Instance.CoinNum.ToString();

                    Singleton<TempNetData>.Instance.addReviveTime();
                    // Reprices from ReliveTimes as it stands after addReviveTime. With base 10,
                    // pow 2 and ReliveTimes 3, the next price is 80.
                    double score = Singleton<TempNetData>.Instance.revieviveBaseDiamoud * System.Math.Pow(Singleton<TempNetData>.Instance.revivePow, Singleton<TempNetData>.Instance.ReliveTimes);
                    Debug.LogError("wt --> DiamondCost 钻石显示=" + score);
                    Singleton<TempNetData>.Instance.ReliveDiamondCost = score;
                    
                    Singleton<BattleOverData>.Instance.SetReliveNum(Singleton<TempNetData>.Instance.ReliveTimes);
                    gotoRelive();
                    // PopAll runs after gotoRelive, so on gotoRelive's timeout path its own PopUI
                    // and GameOver come first.
                    UIManager.PopAll();
                }
                else
                {
                    getFinalScore();
                    UIManager.PopUI();
                    GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);
                }

            });
        }
        
        
    }
    /// <summary>
    /// Follows the diamond flow with coins. Offline, it opens the diamond store switched to its
    /// gold-coin view.
    /// </summary>
    public void onClickReliveByCoin() {
        
        if (DebugRelive())
        {
            return;
        }

        int nCostCoin = Singleton<TempNetData>.Instance.ReliveCoinCost;
        if (Singleton<UserDataManager>.Instance.CoinNum < nCostCoin)
        {
            if (Singleton<GameValues>.Instance.OnNet)
            {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("tips_revive_gold_notenough"), new Vector3(0, Screen.height / 10f * 2, 0), false);
                getFinalScore();
                UIManager.PopUI();
                GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);
            }
            else
            {
                CancelInvoke("countDown");
                UIManager.PopUI();
                UIClass uic = UIManager.CreateUI(UIType.UI_CommonTips);
                CommonTips commonTips = uic.obj.GetComponent<CommonTips>();
                string content = Singleton<LanguageManager>.Instance.getLanguageByTID("coins_not_enough_desc");

                commonTips.SetTips(TipsType.SINGLE_BUTTON, content, delegate(TpisClickType clickType)
                {
                    if (clickType == TpisClickType.CENTER_BUTTON)
                    {
                        Singleton<AudioManager>.Instance.playButton();
                        UIManager.PopUI();
                        UIClass uic1 = UIManager.CreateUI(UIType.UI_DiamondStore);
                        StorePanelManager spm = uic1.obj.GetComponent<StorePanelManager>();
                        // Switches the newly created store to its gold-coin contents before the
                        // return panel is set.
                        spm.SetStoreType(UIType.UI_GlodCoinStore);
                        if (Singleton<TempNetData>.Instance.battleReviveType == 1 || GzAdManager.IsSupportVedioAd())
                        {
                            spm.SetFromType(UIType.UI_RelivePanel, m_nCountDownTime);
                        }
                        else if (Singleton<TempNetData>.Instance.battleReviveType == 2)
                        {
                            spm.SetFromType(UIType.UI_RelivePanel2, m_nCountDownTime);
                        }
                    }
                    else if (clickType == TpisClickType.LEFT_BUTTON)
                    {
                        UIManager.PopUI();
                        getFinalScore();
                        UIManager.PopUI();
                        GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);

                    }
                });

                string okBtnStr = Singleton<LanguageManager>.Instance.getLanguageByTID("not_enough_button_buy");

                commonTips.SetSingleButtonText(okBtnStr);
                if (Singleton<GameValues>.Instance.moveJoy)
                {
                    Singleton<GameValues>.Instance.moveJoy.GetComponent<EasyJoystick>().enabled = false;
                }
                if (Singleton<GameValues>.Instance.arrowJoy)
                {
                    Singleton<GameValues>.Instance.arrowJoy.GetComponent<EasyJoystick>().enabled = false;
                }
            }


            return;
        }
        else
        {
            CancelInvoke("countDown");
            if (Singleton<GameValues>.Instance.OnNet)
            {
                long now = DateTime.Now.Ticks;
                long nowSec = now / 10000000;
                if ((nowSec - m_nShowRevivePanelTime) > (Singleton<TempNetData>.Instance.ReviveTimeout - 30))
                {
                    Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("tips_watch_video_overtime"), new Vector3(0, Screen.height / 10f * 2, 0), false);
                    getFinalScore();
                    UIManager.PopUI();
                    GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);
                    return;
                }
            }
            Singleton<CommonHttpManager>.Instance.reliveByCoin(nCostCoin, delegate(bool bSuccess, int errorCode)
            {
                UIManager.showLoading(false, true);
                if (bSuccess)
                {
                    InfocUtils.ReportRelive(InfocUtils.RELIVE_TYPE.RELIVE_TYPE_COIN);
                    InfocUtils.ReportDiamondUse(InfocUtils.DIAMOND_USE_TYPE.DIAMOND_USE_TYPE_RELIVE, nCostCoin);
                    m_labelDiamondNum.text = Singleton<UserDataManager>.Instance.DiamondNum.ToString();
                    m_labelCoinNum.text = Singleton<UserDataManager>.Instance.CoinNum.ToString();

                    Singleton<TempNetData>.Instance.addReviveTime();
                    // The next coin price uses ReliveTimes + 1 as the exponent. With base 100, pow
                    // 2 and ReliveTimes 1, it is 100 × 4 = 400.
                    int score = (int)(Singleton<TempNetData>.Instance.reviveBaseCoin * System.Math.Pow(Singleton<TempNetData>.Instance.revivePow, Singleton<TempNetData>.Instance.ReliveTimes + 1));

                    Debugger.LogError("YT-->" + score);
                    Singleton<TempNetData>.Instance.ReliveCoinCost = score;
                    
                    gotoRelive();
                    Singleton<BattleOverData>.Instance.SetReliveNum(Singleton<TempNetData>.Instance.ReliveTimes);
                    UIManager.PopAll();
                }
                else
                {
                    getFinalScore();
                    UIManager.PopUI();
                    GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);
                }

            });
        }


    }

    public void onClickAdVideBtn() {
 
        //暂停倒数
        CancelInvoke("countDown");
        // The countdown is already stopped above before this early return.
        if (DebugRelive()) {
            return;
        }
        if (Singleton<GameValues>.Instance.OnNet) {
            long now = DateTime.Now.Ticks;
            long nowSec = now / 10000000;
            // Uses the same elapsed-time limit as the purchase paths, ReviveTimeout minus 30, so
            // an online player cannot start a video past that point.
            if ((nowSec - m_nShowRevivePanelTime) > (Singleton<TempNetData>.Instance.ReviveTimeout-30)) {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("tips_watch_video_overtime"), new Vector3(0, Screen.height / 10f * 2, 0), false);
                getFinalScore();
                UIManager.PopUI();
                GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);
                return;
            }
        }
        Debug.LogError("点击复活");
        // A player with ad-skip rights goes straight to the completion callback, with no video and
        // none of the click analytics below.
        if (Singleton<AvoidAdActivity>.Instance.CanAvoidAd())
        {
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("有免广告特权 直接复活");
            }
            Singleton<AdsManager>.Instance.showLoginVideoComplete(true);
            return;
        }

        // The analytics label is the arena type's name in eOneUnlimitedRoomNew mode and the mode's
        // name otherwise.
        string AD_type = string.Empty;
        EModeType mode = GameLogic.ModeManager.getModeType();
        if (mode == EModeType.eOneUnlimitedRoomNew)
        {
            EArenaType arena = Singleton<UserDataManager>.Instance.getArenaType();
            AD_type = arena.ToString();
        }
        else
        {
            AD_type = mode.ToString();
        }
        GzTK.TKEventOfValue("TKE_CLICK_RELIVE_AD_VIDEO", AD_type);
        // The extra "valid click" events are sent only when adEvent accepts this click for this
        // class name.
        if (adEvent.setClickAdVideo(this.GetType().ToString()))
        {
            GzTK.TKEventOfValue("TKE_VALID_CLICK_RELIVE_AD_VIDEO", AD_type);
            GzTK.TKEventOfAD_RoleMessage("TKE_AD_ROLE_INFO_RELIVE");
        }

        // ReturnData carries the success flag and, when it fails, the error code used by the
        // analytics calls.
        ReturnData rd = Singleton<AdsManager>.Instance.loginVideoIsCanShowOfRD();
        bool b = rd.isSuccess();
        if (!b) {
            if (adEvent.setIsFail(this.GetType().ToString()))
            {
                GzTK.TKEventOfValue("TKE_CLICK_RELIVE_AD_VIDEO_FAILED", AD_type);
                GzTK.TKEventOfReliveADError(rd.getAdErrorCode());
                GzTK.TKEventOfADError(rd.getAdErrorCode(), "RELIVE");
            }
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("ads_free_goldencoins_tips2"), new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
            if (Singleton<GameValues>.Instance.OnNet)
            {
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ONLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_ERRORCODE);
            }
            else
            {
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_OFFLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_ERRORCODE);
            }
        } else {

            // The result is only logged; the revive itself happens when OnVideoAdComplete is
            // called.
            bool result=Singleton<AdsManager>.Instance.showLoginVideo(true);
            Debugger.Log("liming : showLoginVideo : " + result);
            if (Singleton<GameValues>.Instance.OnNet)
            {
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ONLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_PLAY);
            }
            else
            {
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_OFFLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_PLAY);
            }
        }
    }
    /// <summary>
    /// 广告广告完成回调，播放后的回调
    /// </summary>
    public void OnVideoAdComplete() {
        // Reports that the video finished, counts the revive, clears every UI layer, reports the
        // video revive type, records the revive count and then revives. SetReliveNum reads
        // ReliveTimes after addReviveTime has run.
        if (Singleton<GameValues>.Instance.OnNet)
        {
            InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_ONLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_FINISH);
        }
        else
        {
            InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_OFFLINE_RELIVE, (int)InfocUtils.AD_TYPE.ARCHIVE_AD_FINISH);
        }
        Singleton<TempNetData>.Instance.addReviveTime();
        Debugger.Log("liming : relive OnVideoAdComplete");
        UIManager.PopAll();
        InfocUtils.ReportRelive(InfocUtils.RELIVE_TYPE.RELIVE_TYPE_VIDEO);

        Singleton<BattleOverData>.Instance.SetReliveNum(Singleton<TempNetData>.Instance.ReliveTimes);

        gotoRelive();

        Singleton<BattleOverData>.Instance.SendServerAdsLookByNewFunction();
    }

    /// <summary>
    /// Online, the revive is refused, and the game ended, when the full ReviveTimeout has passed or
    /// the network is down. Otherwise the joysticks are enabled again, and the online or offline
    /// state is restored.
    /// </summary>
    void gotoRelive() {
        if (Singleton<GameValues>.Instance.OnNet) {
            long now = DateTime.Now.Ticks;
            long nowSec = now / 10000000;
            if ((nowSec - m_nShowRevivePanelTime) > Singleton<TempNetData>.Instance.ReviveTimeout) {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("tips_watch_video_overtime"), new Vector3(0, Screen.height / 10f * 2, 0), false);
                getFinalScore();
                UIManager.PopUI();
                GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);
                return;
            }
            if (!DeviceHelper.isNetworkReady()) {
                getFinalScore();
                UIManager.PopUI();
                GameConfigs.GameOver(GameConfigs.GameOverType.GameOver);
                return;
            }
        }

        if (Singleton<GameValues>.Instance.moveJoy)
        {
            Singleton<GameValues>.Instance.moveJoy.GetComponent<EasyJoystick>().enabled = true;
        }
        if (Singleton<GameValues>.Instance.arrowJoy)
        {
            Singleton<GameValues>.Instance.arrowJoy.GetComponent<EasyJoystick>().enabled = true;
        }
        if (Singleton<GameValues>.Instance.OnNet) {

            long now = DateTime.Now.Ticks;
            long nowSec = now / 10000000;
            // Records the second at which this online revive happened in TempNetData.
            Singleton<TempNetData>.Instance.OnlineReliveSecTime = nowSec;

            Singleton<BabyManager>.Instance.clear();
            Singleton<EnemyManager>.Instance.isShowingMachine = false;
            // Online revival does not recreate the player here; it clears baby state, resets the
            // machine flag and marks the death timer as finished.
            GameLogic.UITimeController.isDeadTimeEnd = true;
        } else {
            GameObject go;
            // Offline, a new player is created, and its position is set only when createPlayer
            // returns an object.
            go = Singleton<GameValues>.Instance.createPlayer(true);
            if (go != null) {
                // Uses the saved x and z but fixes y at 1.
                go.transform.position = new Vector3(Singleton<TempNetData>.Instance.m_offLinePlayerPos.x, 1f, Singleton<TempNetData>.Instance.m_offLinePlayerPos.z);
            }

            Singleton<GameValues>.Instance.m_playerEvent.isRelieve = true;
            
            // Replays every saved learned skill in list order through switchSkillType with eLevel
            // and false.
            for (int i = 0; i < Singleton<TempNetData>.Instance.m_listLearnedSkills.Count; i++) {
                Singleton<GameValues>.Instance.m_skillController.switchSkillType(Singleton<TempNetData>.Instance.m_listLearnedSkills[i], ELearnSkillType.eLevel, false);
            }

            // Restores the saved offline score into the skill controller before the skills are
            // shown.
            Singleton<GameValues>.Instance.m_skillController.totalCount = Singleton<TempNetData>.Instance.m_nOffLineScore;
            Singleton<SkillManager>.Instance.showSkill();

            // Scale is applied through GameValues.player, not the local go.
            Singleton<GameValues>.Instance.player.GetComponent<PlayerEvent>().setPlayerScale(Singleton<TempNetData>.Instance.m_fPlayerScale);
        }

    }
    public void ShowReturnBtn()
    {
        // Called by name from Start's five-second Invoke.
        returnButton.SetActive(true);
    }
    /// <summary>
    /// 设置倒计时时间
    /// </summary>
    public void setCountDownTime(object param) {
        // Unboxing cast: param must be a boxed int; any other type throws InvalidCastException.
        m_nCountDownTime = (int)param;
    }

    public bool DebugRelive()
    {
        // Returns false, so every handler that tests it carries on.
        return false;
    }
}
