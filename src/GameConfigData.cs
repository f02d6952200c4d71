/*
 * Holds the game configuration data: a version number, the skill data list, the interstitial ad
 * interval and times, the home mode, revive values and the battle royale cooldown.
 */
using System.Collections.Generic;

/// <summary>
/// 游戏配置: 技能数据、插屏广告参数、首页模式、复活与大逃杀参数
/// </summary>
public class GameConfigData
{
    public int version;
    public List<SkillData2> skillDatas;
    //插屏广告间隔局数
    public int insertScreenInterval;
    //插屏广告有效时间(秒)
    public long insertScreenValidTime;
    //插屏广告超时时间(秒)
    public int insertScreenAdOverTime;
    public int homeModeRun;
    public int reliveLevel;
    public int reliveByAdVideoIndex;
    public int reliveTimesInOneRound;
    public long reviveTimeout;
    public long battleRoyaleCDTime;
}
