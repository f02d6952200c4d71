/*
 * Holds ranked-mode data types and lookups keyed by Segment. QualifyingRankData is what
 * QualifyingDataManager.GetSegment returns. The two Json classes are the shapes that reward
 * configuration text is mapped into before it becomes QualifyingRewardInfo values.
 * QualifyingConfig turns a Segment into an icon name, a progress bar color, a language text id or
 * a Chinese name. Its array lookups treat segment 0 as no rank and use segment - 1 as the index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Qualifying
{
    public struct QualifyingRankData
    {
        public Segment segment;
        public int section;
        public int scroe;
        public int index;

        /// <summary>
        /// Takes the segment as an int and casts it to Segment.
        /// </summary>
        public QualifyingRankData(int segment, int section, int scroe, int index)
        {
            this.segment = (Segment)segment;
            this.section = section;
            this.scroe = scroe;
            this.index = index;
        }
    }

    public struct QualifyingRewardInfo
    {
        public RewardType type;
        public int number;
        /// <summary>
        /// When built by ParseQualifyingRewardData, this is filled only for skin rewards and is an
        /// empty list for other types.
        /// </summary>
        public List<int> skinIds;
        public QualifyingRewardInfo(RewardType type, int number, List<int> skinIds)
        {
            this.type = type;
            this.number = number;
            this.skinIds = skinIds;
        }
    }
    public class QualifyingRewardJson
    {
        public int minScore;
        public List<QualifyingRewardInfoJson> rewards;
    }

    public class QualifyingRewardInfoJson
    {
        /// <summary>
        /// Numbers arrive as strings and are read with int.Parse. skinIds is a '|'-separated list.
        /// </summary>
        public string type;
        public string coinNum;
        public string diamondNum;
        public string skinIds;
    }

    public static class QualifyingConfig
    {
        /// <summary>
        /// 排位赛结算间隔
        /// </summary>
        public const float QualifyingSettleIntervals = 1f;

        /// <summary>
        /// 排位赛轮询次数
        /// </summary>
        public const int QualifyingPollingTimes = 3;

        public static int TeamNumber = 0;

        public static int ShowCloseButtonCountDown { get; set; }

        public static bool IsOpen { get; set; }

        /// <summary>
        /// One color per segment starting at segment 1, so entry i belongs to segment i + 1.
        /// </summary>
        private readonly static Color[] _sorceProgressBarColor = new Color[] { new Color(102f / 255f, 174f / 255f, 255f / 255f), new Color(255f / 255, 215f / 255f, 54f / 255f),
            new Color(101f / 255f, 97f / 255, 1f), new Color(113f / 255, 94 / 255f, 1f), new Color(1, 203 / 255f, 24 / 255f), new Color(1, 218 / 255f, 40 / 255f), new Color(196 / 255f, 1, 36 / 255f) };

        public static string GetSegmentIconName(Segment segment)
        {
            int index = ((int)segment);
            // Uses a two-digit suffix: segment 3 gives "Qualifying03" and segment 0 gives
            // "Qualifying00".
            return "Qualifying" + index.ToString("00");
        }


        public static Color GetSorceProgressBarColor(Segment segment)
        {
            // Segment 0, meaning no rank, shows white.
            if((int)segment == 0)
            {
                return Color.white;
            }
            int index = (int)segment - 1;
            if(index > _sorceProgressBarColor.Length)
            {
                return Color.white;
            }
            return _sorceProgressBarColor[index];
        }
        /// <summary>
        /// Language text ids in segment order starting at segment 1. GetSegmentTid returns "none"
        /// for segment 0.
        /// </summary>
        private readonly static string[] _segmentTid = { "ranked_grading_bronze", "ranked_grading_silver", "ranked_grading_gold", "ranked_grading_platinum", "ranked_grading_diamond", "ranked_grading_master", "ranked_grading_legend" };
        public static string GetSegmentTid(Segment segment)
        {          
            if ((int)segment == 0)
            {
                return "none";
            }
            int index = (int)segment - 1;
            if (index > _segmentTid.Length)
            {
                return "none";
            }
            return _segmentTid[index];
        }

        public static string getSegmentChinese(Segment segment)
        {
            // Values without a case below keep this bronze default.
            string returnSegment = "青铜";
            switch (segment)
            {
                case Segment.NONE:
                    returnSegment = "无";
                    break;
                case Segment.PLATINUM:
                    returnSegment = "白金";
                    break;
                case Segment.LEGEND:
                    returnSegment = "传奇";
                    break;
                case Segment.GRANDMASTER:
                    returnSegment = "大师";
                    break;
                case Segment.GOLD:
                    returnSegment = "黄金";
                    break;
                case Segment.DIAMOND:
                    returnSegment = "钻石";
                    break;
                case Segment.BRONZE:
                    returnSegment = "青铜";
                    break;
                case Segment.SILVER:
                    returnSegment = "白银";
                    break;
                default:
                    break;
            }
            return returnSegment;
        }
    }
}
