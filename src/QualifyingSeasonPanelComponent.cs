/*
 * Shows a season's score, segment, progress bar and global rank. Refresh gets the segment data for
 * the score from QualifyingDataManager, then sets the icon, bar fill, bar colour and segment text
 * from it.
 */
using UnityEngine;

/// <summary>
/// 赛季结算和新建界面组件
/// </summary>
public class QualifyingSeasonPanelComponent : MonoBehaviour
{
    [SerializeField]
    [Tooltip("标题")]
    private UILabel _title;

    [SerializeField]
    [Tooltip("段位")]
    private UILabel _segment;

    [Tooltip("全球排名标题")]
    [SerializeField]
    private UILabel _globalRankTile;

    [Tooltip("分数")]
    [SerializeField]
    private UILabel _score;

    [SerializeField]
    [Tooltip("全球排名")]
    private UILabel _globalRank;

    [SerializeField]
    [Tooltip("段位图标")]
    private UISprite _segmentIcon;

    [SerializeField]
    [Tooltip("积分进度条")]
    private UISprite _sorceProgressBar;

    void Start()
    {

    }

    public void Refresh(int score,long globalRank)
    {
        // A negative rank, such as the -1 default from the info panel, leaves the rank label as it
        // was.
        if(globalRank >= 0 && null != _globalRank)
        {
            _globalRank.text = globalRank.ToString();
        }

        // A score of zero or less skips the segment lookup and leaves the score, segment and bar
        // fields unchanged.
        if(score > 0)
        {
            var ranData = Singleton<QualifyingDataManager>.Instance.GetSegment(score);

            _score.text = score.ToString();
            _segmentIcon.spriteName = Qualifying.QualifyingConfig.GetSegmentIconName(ranData.segment);
            _sorceProgressBar.fillAmount = Singleton<QualifyingDataManager>.Instance.GetScoreRate(ranData);
            _sorceProgressBar.color = Qualifying.QualifyingConfig.GetSorceProgressBarColor(ranData.segment);
            _segment.text = Singleton<LanguageManager>.Instance.getLanguageByTID(Qualifying.QualifyingConfig.GetSegmentTid(ranData.segment)) + ranData.index;
        }
    }
}
