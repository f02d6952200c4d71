/*
 * Bridges image sharing and 5v5 team invites to native sharing calls. shareImg and
 * inviteFriends5v5 send content per share target, and isSupportShareType checks whether the
 * matching app is installed. Incoming invites arrive as a userId_teamId string. openInvite drops
 * empty invites, or parks the message on Team5v5Manager when a pairing value is stored. Otherwise
 * join5v5Team records the inviter, unwinds the current UI or match, and asks Team5v5Manager to
 * join. Most exit paths report their outcome under the same invite analytics event.
 */
using UnityEngine;

public class ShareHelper
{

    public static void shareImg(ShareType type, string imgPath, string url = "")
    {
        // Every image share passes type 1; the trailing 0 or 1 separates paired targets that share
        // one native method, such as SHARE_QQ versus SHARE_QZONE.
        int shareType = 1;
        // url is used only by SHARE_TWITTER; unlisted types, including SHARE_MESSENGER, reach
        // default and share nothing.
        switch (type)
        {
            case ShareType.SHARE_QQ:
                Singleton<AndroidNativeUtils>.Instance.shareImageToQQ(shareType, imgPath, 0);
                break;
            case ShareType.SHARE_QZONE:
                Singleton<AndroidNativeUtils>.Instance.shareImageToQQ(shareType, imgPath, 1);
                break;
            case ShareType.SHARE_SINA_WEIBO:
                Singleton<AndroidNativeUtils>.Instance.shareImageToSinaWeibo(shareType, imgPath, 1);
                break;
            case ShareType.SHARE_WECHAT:
                Singleton<AndroidNativeUtils>.Instance.shareImageToWechat(shareType, imgPath, 0);
                break;
            case ShareType.SHARE_WECHAT_TIMELINE:
                Singleton<AndroidNativeUtils>.Instance.shareImageToWechat(shareType, imgPath, 1);
                break;
            case ShareType.SHARE_FACEBOOK:
                Singleton<AndroidNativeUtils>.Instance.shareImageToFacebookTimeLine(shareType, imgPath);
                break;
            case ShareType.SHARE_INSTAGRAM:
                Singleton<AndroidNativeUtils>.Instance.shareImageInstagram(shareType, imgPath);
                break;
            case ShareType.SHARE_TWITTER:
                Singleton<AndroidNativeUtils>.Instance.shareToTwitter(shareType, string.Empty, url, imgPath);
                break;
            case ShareType.SHARE_SYSTEM:
                Singleton<AndroidNativeUtils>.Instance.shareToSystem(shareType, string.Empty, imgPath);
                break;
            default:
                break;
        }

    }

    public static void inviteFriends5v5(ShareType shareType)
    {
        int type = 1;//纯文本
        // The nickname fills the localized template's first placeholder, and the invite link is
        // appended after the formatted text.
        string shareContent = string.Format(Singleton<LanguageManager>.Instance.getLanguageByTID("inviting_you_5v5"), Singleton<UserDataManager>.Instance.NickName);
        string webSite = "http://share-host.example/share/arrow/";
        // The link ends in userId_teamId, the shape join5v5Team splits on '_'; for example, user
        // 42 in team 7 makes the link end with 42_7.
        string uid_team = Singleton<UserDataManager>.Instance.UserId + "_" + Singleton<Team5v5Manager>.Instance.TeamId;
        webSite += uid_team;
        Debugger.Log("dev_c inviteFriends5v5 url: " + webSite);
        shareContent = shareContent + webSite;
        // Only these four targets are handled; any other share type sends nothing.
        if (shareType == ShareType.SHARE_MESSENGER)
        {
            Singleton<AndroidNativeUtils>.Instance.shareToMessenger(type, shareContent, "");
        }
        else if (shareType == ShareType.SHARE_WECHAT)
        {
            Singleton<AndroidNativeUtils>.Instance.shareToWechat(type, shareContent, "");
        }
        else if (shareType == ShareType.SHARE_QQ)
        {
            Singleton<AndroidNativeUtils>.Instance.shareToQQ(type, shareContent, "");
        }
        else if (shareType == ShareType.SHARE_SYSTEM)
        {
            Singleton<AndroidNativeUtils>.Instance.shareToSystem(type, shareContent, "");
        }
    }

    /// <summary>
    /// Only five targets are checked, and every other type, including SHARE_SYSTEM, reports false.
    /// </summary>
    public static bool isSupportShareType(ShareType shareType)
    {
        if (shareType == ShareType.SHARE_MESSENGER)
        {
            return Singleton<AndroidNativeUtils>.Instance.isMessengerInstalled();
        }
        else if (shareType == ShareType.SHARE_FACEBOOK)
        {
            return Singleton<AndroidNativeUtils>.Instance.isFacebookInstalled();
        }
        else if (shareType == ShareType.SHARE_TWITTER)
        {
            return Singleton<AndroidNativeUtils>.Instance.isTwitterInstalled();
        }
        else if (shareType == ShareType.SHARE_WECHAT)
        {
            return Singleton<AndroidNativeUtils>.Instance.isWechatInstalled();
        }
        else if (shareType == ShareType.SHARE_QQ)
        {
            return Singleton<AndroidNativeUtils>.Instance.isQQInstalled();
        }
        else
        {
            return false;
        }
    }

    public static void openInvite(string msg)
    {
        Debugger.Log("dev_c openInvite: " + msg);
        // A null or empty message is reported as a failure, and no join is attempted.
        if (string.IsNullOrEmpty(msg))
        {
            Debugger.Log("dev_c invite msg is null");
            UmengUtils.m_builder.SendMessageByID(GAEventType.INVITE_5V5_OUTSIDE_AGGREE, "fail: invite msg is null");
            return;
        }
        // A non-empty stored 5v5 pairing value defers the invite: the flag and message are left on
        // Team5v5Manager, and no join happens now.
        if (Singleton<NativeDataManager>.Instance.get5V5PairData() != string.Empty)
        {
            //接收到外部邀请
            Debugger.Log("***************(5v5标记存在)");
            Singleton<Team5v5Manager>.Instance.RecvOutInvitate = true;
            Singleton<Team5v5Manager>.Instance.InvitateMsg = msg;
            UmengUtils.m_builder.SendMessageByID(GAEventType.INVITE_5V5_OUTSIDE_AGGREE, "fail: 5v5 tag exits");
            return;
        }
        join5v5Team(msg);
    }

    public static void join5v5Team(string strMsg)
    {
        // Expects userId_teamId; a message with no '_' throws on tempArray[1], and extra parts are
        // ignored, so "a_b_c" gives user a and team b.
        string[] tempArray = strMsg.Split('_');
        string fromUserId = tempArray[0];
        string fromTeamId = tempArray[1];
        // The inviter is stored before any check, so these fields stay set even when a later check
        // aborts the join.
        Singleton<Team5v5Manager>.Instance.m_strFromTeamId = fromTeamId;
        Singleton<Team5v5Manager>.Instance.m_strFromUserId = fromUserId;
        UIManager.PopMessageUI();
        // Outside a match, screens are unwound and a join is requested; inside a match, the
        // current game is ended instead.
        if (!Singleton<TempNetData>.Instance.isInGame)
        {
            //不在游戏中
            if (UIManager.GetUI(UIType.UI_Team5V5Over) != null ||
                UIManager.GetUI(UIType.UI_Team5V5Panel) != null ||
                UIManager.GetUI(UIType.UI_Team5V5Pre) != null ||
                UIManager.GetUI(UIType.UI_Team5V5Return) != null)
            {
                //成绩界面、组5v5界面、匹配界面、匹配失败界面
                UmengUtils.m_builder.SendMessageByID(GAEventType.INVITE_5V5_OUTSIDE_AGGREE, "fail: current in 5v5 panel");
                return;
            }
            // With the battle royale panel open, only a tip is shown, and no analytics event is
            // sent.
            if (UIManager.GetUI(UIType.UI_BattleRoyalePanel) != null)
            {
                if (Debugger.ifLog) Debugger.Log("dev_a : 在大逃杀模式");
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("battle_royale_errortips_1"), new Vector3(0, GameConfigs.height / 10 * 2, 0));
                return;
            }
            //如果在UI界面-Team必须先退出Team
            while (UIManager.GetStackTopUIType() != UIType.UI_Start && UIManager.GetStackTopUIType() != UIType.UI_Null)
            {
                // Each pass of the loop looks at the top screen; when it is the team screen with a
                // TeamPanelManager, the player dissolves the team as captain or quits it
                // otherwise.
                if (UIManager.GetStackTopUIType() == UIType.UI_Team) //team面板
                {
                    GameObject goTeam = UIManager.GetUI(UIType.UI_Team);
                    if (goTeam)
                    {
                        TeamPanelManager teamPanelManager = goTeam.GetComponent<TeamPanelManager>();
                        if (teamPanelManager)
                        {
                            if (Singleton<TeamManager>.Instance.IsCaptain)
                            {
                                Singleton<TeamManager>.Instance.dissolveTeam();
                            }
                            else
                            {
                                Singleton<TeamManager>.Instance.quitTeam();
                            }
                        }
                    }
                }
                // The top screen is popped on every pass, whatever its type.
                UIManager.PopUI();
            }

            // If the stack emptied instead of reaching UI_Start, the start screen is created
            // before joining.
            if (UIManager.GetStackTopUIType() == UIType.UI_Null)
            {
                UIManager.CreateUI(UIType.UI_Start);
            }

            UIManager.showLoading(false);
            // The result arrives in this callback: failure codes map to tips, with ID and user
            // errors sharing join_team_error and unlisted codes showing none. Every outcome sends
            // the invite event, with the code on failure.
            Singleton<Team5v5Manager>.Instance.joinTeam(fromTeamId, fromUserId, (bool bSuccess, Team5v5Manager.ERROR_CODE code) =>
            {
                if (!bSuccess)
                {
                    UmengUtils.m_builder.SendMessageByID(GAEventType.INVITE_5V5_OUTSIDE_AGGREE, "fail: join team failcode: " + code);
                    switch (code)
                    {
                        case Team5v5Manager.ERROR_CODE.ERROR_CODE_TeamID_error:
                        case Team5v5Manager.ERROR_CODE.ERROR_CODE_USER_ERROR:
                            // The tip sits at y = height/10*2; for example, height 720 gives 144.
                            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("join_team_error"), new Vector3(0, GameConfigs.height / 10 * 2, 0));
                            break;
                        case Team5v5Manager.ERROR_CODE.ERROR_CODE_Team_full:
                            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("join_team_full"), new Vector3(0, GameConfigs.height / 10 * 2, 0));
                            break;
                        case Team5v5Manager.ERROR_CODE.ERROR_CODE_IN_GAME:
                            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("join_team_start_game_tips"), new Vector3(0, GameConfigs.height / 10 * 2, 0));
                            break;
                        case Team5v5Manager.ERROR_CODE.ERROR_CODE_TEAM_PAIRING:
                            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("join_team_matching_tips"), new Vector3(0, GameConfigs.height / 10 * 2, 0));
                            break;
                        case Team5v5Manager.ERROR_CODE.ERROR_CODE_Net_Error:
                            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("off_server_again"), new Vector3(0, GameConfigs.height / 10 * 2, 0));
                            break;
                        default:
                            break;
                    }
                    Debugger.Log("jointeam fail, code is " + code);
                }
                else
                {
                    UmengUtils.m_builder.SendMessageByID(GAEventType.INVITE_5V5_OUTSIDE_AGGREE, "sucess");
                }
            });

        }
        else
        {
            //在游戏中
            if (Singleton<GameValues>.Instance.OnNet && Singleton<TempNetData>.Instance.isInGame && GameLogic.ModeManager.getModeType() == EModeType.e5V5Limited)
            {
                //为模式5V5时
                UmengUtils.m_builder.SendMessageByID(GAEventType.INVITE_5V5_OUTSIDE_AGGREE, "fail: current in 5v5 ingame");
                // An online 5v5 match is not interrupted; the invite is rejected and reported.
                return;
            }


            // In battle royale, only a tip is shown, and no event is reported.
            if (GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
            {
                if (Debugger.ifLog) Debugger.Log("dev_a : 在大逃杀模式中");
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("battle_royale_errortips_1"), new Vector3(0, GameConfigs.height / 10 * 2, 0));
                return;
            }

            // Success is reported before the current match is ended.
            UmengUtils.m_builder.SendMessageByID(GAEventType.INVITE_5V5_OUTSIDE_AGGREE, "success: go in jiesuan");
            if (Singleton<GameValues>.Instance.OnNet && Singleton<TempNetData>.Instance.isInGame)
            {
                Debugger.Log("退出当前游戏场景并结算----2");
                // Limited modes end through the timer path: the pending endTimeButServerNoFlagdeal
                // invoke is cancelled, the one-player mode shows its own result view, and other
                // modes use room time-over; nothing happens if UITimeController is null.
                if (GameLogic.ModeManager.getModeLimited())
                {
                    Debugger.Log("退出当前游戏场景并结算----3");
                    if (GameLogic.UITimeController != null)
                    {
                        GameLogic.UITimeController.CancelInvoke("endTimeButServerNoFlagdeal");
                        if (GameLogic.ModeManager.getModeType() == EModeType.eOneLimited)
                        {
                            GameConfigs.showSingleLimitedResultView(GameConfigs.GameOverType.GameOver_5v5Match);
                        }
                        else
                        {
                            GameConfigs.RoomNetTimeOver(GameConfigs.GameOverType.GameOver_5v5Match);
                        }
                        Singleton<NetDataCache>.Instance.setTimeTriaEnd(2);
                    }
                }
                else
                {
                    // Unlimited online play is ended here: the score is multiplied by onNetTimes
                    // and the arena multiplier, then saved as final, best and battle-best score;
                    // for example, 250×2×3 gives 1500.
                    int tempScore = Singleton<TempNetData>.Instance.score;
                    tempScore *= Singleton<AgeManager>.Instance.onNetTimes;
                    tempScore *= Singleton<AgeManager>.Instance.getArenaTimes();

                    Singleton<UserDataManager>.Instance.setFinalScore(tempScore);
                    Singleton<UserDataManager>.Instance.setBestScore(tempScore);
                    Singleton<UserDataManager>.Instance.setBattleBestScore(tempScore);

                    // The arena's online maximum is updated and saved only when the new score
                    // exceeds it.
                    if (Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].maxonlineScore < tempScore)
                    {
                        Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)Singleton<AgeManager>.Instance.arenaType].maxonlineScore = tempScore;
                        Singleton<UserDataManager>.Instance.SaveArenaData();
                    }

                    // Rounding happens after saving and is for reporting only: 1567 becomes 1500,
                    // and play time is rounded down to tens, so 47 becomes 40.
                    tempScore = tempScore / 100 * 100;
                    string _scoreNumber = tempScore.ToString();
                    UmengUtils.m_builder.SendMessageByID(GAEventType.NETSCORE, _scoreNumber);

                    int playTime = Singleton<UmengDataManager>.Instance.getCurrentGameTime();
                    playTime = playTime / 10 * 10;

                    UmengUtils.m_builder.SendMessageByID(GAEventType.NETEACHTIME, playTime.ToString());

                    Debugger.Log("quit player dead quit");
                    GameConfigs.GameOver(GameConfigs.GameOverType.GameOver_5v5Match);
                }

            }
            else if (!Singleton<GameValues>.Instance.OnNet && Singleton<TempNetData>.Instance.isInGame)
            {
                // Offline, the player's PlayerEvent gets the 5v5 game-over type and plays its
                // fall; without a PlayerEvent, nothing happens.
                Debugger.Log("退出当前游戏场景并结算----5");
                PlayerEvent playerEvent = Singleton<GameValues>.Instance.player.GetComponent<PlayerEvent>();
                if (playerEvent)
                {
                    playerEvent.setGameOverType(GameConfigs.GameOverType.GameOver_5v5Match);
                    playerEvent.playFellGround();
                }
            }
        }
    }
}
