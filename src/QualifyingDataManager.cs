/*
 * Keeps ranked-mode state shared between screens: match and room fields, cached save data, and the
 * parsed rank and season reward tables. ParseQualifyingRankData must run before GetSegment or
 * GetScoreRate, which index StaticRankData. GetSegment turns a score into a segment and section,
 * and GetScoreRate turns that result into a 0 to 1 fill for the progress bar. The static helpers
 * read the player's score from UserDataManager and feed it through the same path.
 */
using Qualifying;
using System;
using System.Collections.Generic;
using UnityEngine;
public class QualifyingDataManager : Singleton<QualifyingDataManager>
{
    /// <summary>
    /// 领取战斗结算
    /// </summary>
    public bool IsReceiveNet = false;

    /// <summary>
    /// 存储静态数据
    /// </summary>
    private string _cacheData;

    /// <summary>
    /// 是否结算过赛季
    /// </summary>
    public bool IsSeasonReward = false;

    public int WinKilledNumber;


    /// <summary>
    /// 匹配开始倒计时
    /// </summary>
    public long OpenTime;
    /// <summary>
    /// 所属房间ID
    /// </summary>
    public int RoomId;

    /// <summary>
    /// 开始匹配的时间戳
    /// </summary>
    public long  StartMatchTime;

    /// <summary>
    /// 匹配人数
    /// </summary>
    public int QualifyingUserCount;

    /// <summary>
    /// 匹配倒计时
    /// </summary>
    public int CountDownTime;

    public QualifyingClientStatus CurClientStatus = QualifyingClientStatus.Basic;

    /// <summary>
    /// 团队ID
    /// </summary>
    public string TeamId { get; set; }
    /// <summary>
    /// 排位段位所需要分数等级
    /// </summary>
    public List<List<int>> StaticRankData { get; private set; }

    /// <summary>
    /// 排位赛季结算数据
    /// </summary>
    public List<QualifyingRewardInfo> StaticRewardInfo { get; private set; }

    public void Reset()
    {
    }


    /// <summary>
    /// 存储排位数据
    /// </summary>
    /// <param name="json"></param>
    public void SaveData(string json)
    {
        // Compares with the cache and writes only when the data has changed.
        if(_cacheData != json)
        {
            _cacheData = json;
            PlayerPrefs.SetString("QUALIFYING_SAVE_DATA_KEY", json);
        }
    }

    /// <summary>
    /// 获取排位数据
    /// </summary>
    /// <returns></returns>
    public string GetSaveData()
    {
        // The cache is filled from PlayerPrefs only while it is empty, so later reads return the
        // cached string. An unset key yields an empty string, so PlayerPrefs is read again on the
        // next call.
        if(string.IsNullOrEmpty(_cacheData))
        {
            _cacheData = PlayerPrefs.GetString("QUALIFYING_SAVE_DATA_KEY");
        }
        return _cacheData;
    }

    public void ParseQualifyingRankData(string jsonStr)
    {
        if (string.IsNullOrEmpty(jsonStr))
        {
            return;
        }
        // Input is one list per segment of section start scores, for example
        // [[0,100,200],[300,400]].
        StaticRankData = LitJson.JsonMapper.ToObject<List<List<int>>>(jsonStr);

        // Each list gets one extra bound: the next segment's first score, or int.MaxValue for the
        // last segment, so every section has an upper limit. The example becomes
        // [[0,100,200,300],[300,400,MaxValue]].
        for(int i = 0; i < StaticRankData.Count; i++)
        {
            List<int> currDis = StaticRankData[i];
            if(i == StaticRankData.Count -1)
            {
                currDis.Add(int.MaxValue);
            }
            else
            {
                currDis.Add(StaticRankData[i + 1][0]);
            }
        }
    }

    public void ParseQualifyingRewardData(string jsonStr)
    {
        // Entries are appended to StaticRewardInfo, which is created once and never cleared, so
        // each call adds to what is already there.
        List<QualifyingRewardJson> jsonArray = LitJson.JsonMapper.ToObject<List<QualifyingRewardJson>>(jsonStr);
        if (StaticRewardInfo == null)
        {
            StaticRewardInfo = new List<QualifyingRewardInfo>();
        }
        for (int i = 0; i < jsonArray.Count;i++)
        {
            List<QualifyingRewardInfoJson> rewards = jsonArray[i].rewards;
            for (int j = 0; j < rewards.Count; j ++)
            {
                QualifyingRewardInfoJson rewardData = rewards[j];
                // type is a numeric string cast to RewardType, and only the matching amount field
                // is parsed; for example, COIN reads coinNum. Types without a case add an entry
                // with number 0 and no skins.
                RewardType jsonRewardType = (RewardType)int.Parse(rewardData.type);
                int curRewardNumber = 0;
                List<int> skinIds = new List<int>();
                switch(jsonRewardType)
                {
                    case RewardType.NONE:
                        break;
                    case RewardType.COIN:
                        curRewardNumber = int.Parse(rewardData.coinNum);
                        break;
                    case RewardType.DIAMOND:
                        curRewardNumber = int.Parse(rewardData.diamondNum);
                        break;
                    case RewardType.SKIN:
                        // Splits on '|', so "5|9" gives [5, 9].
                        string[] strSkins = rewardData.skinIds.Split('|');
                        for (int k = 0; k < strSkins.Length; k++)
                        {
                            skinIds.Add(int.Parse(strSkins[k]));
                        }
                        break;
                }
                StaticRewardInfo.Add(new QualifyingRewardInfo(jsonRewardType, curRewardNumber, skinIds));
            }
        }
    }

    public static string GetSpName()
    {
        int score = Singleton<UserDataManager>.Instance.QualifyingScore;
        return QualifyingConfig.GetSegmentIconName(Singleton<QualifyingDataManager>.Instance.GetSegment(score).segment);
    }

    public static string GetCurQualifyName()
    {
        int score = Singleton<UserDataManager>.Instance.QualifyingScore;
        QualifyingRankData data = Singleton<QualifyingDataManager>.Instance.GetSegment(score);
        return Singleton<LanguageManager>.Instance.getLanguageByTID(QualifyingConfig.GetSegmentTid(data.segment)) + data.index.ToString();
    }

    public QualifyingRankData GetSegment(int score)
    {
        int segmentIndex = 0;
        int index = 0;
        int remainder = 0;
        // Scans every section of every segment for start <= score < next start. The break leaves
        // only the inner loop, so if bounds overlap the last matching segment wins. A score below
        // every bound leaves segment 0.
        for (int i = 0; i < StaticRankData.Count; i++)
        {
            List<int> section = StaticRankData[i];
            for (int j = 0; j < section.Count - 1;j ++)
            {
                if(section[j]<= score && score < section[j+1])
                {
                    // With the table above, score 150 matches j = 1 in the first list, giving
                    // segment 1, section 2 and remainder 4 - 2 = 2.
                    segmentIndex = i+1;
                    index = j+1;
                    remainder = (section.Count - index);
                    break;
                }
            }
        }
        // The constructor order is segment, section, score, index, so the remainder lands in
        // index. That is the number callers append to the segment name.
        return new QualifyingRankData(segmentIndex, index, score, remainder);
    }

    public float GetScoreRate(QualifyingRankData data)
    {
        // data.segment is used as a 1-based index into StaticRankData, and data.section as a
        // 1-based section.
        List<int> section = StaticRankData[(int)data.segment - 1];
        float ret = 0f;
        // For LEGEND in its last section, the rate is left at 0.
        if(data.segment == Segment.LEGEND && data.section == section.Count -1)
        {

        }
        else
        {
            // Computes progress within the section. For score 150 in section 2 of [0,100,200,300],
            // the rate is (150 - 100) / (200 - 100) = 0.5.
            ret = (float)(data.scroe - section[data.section - 1]) / (float)(section[data.section] - section[data.section - 1]);
        }
        
        // Clamped to the 0 to 1 range used by the fill amount.
        if(ret > 1f)
        {
            ret = 1f;
        }
        if(ret < 0f)
        {
            ret = 0f;
        }
        return ret;
    }
}
