/// <summary>
/// 击败全球玩家的比例: 分数达到 score 时显示 ratio (如 "40%")
/// </summary>
public class BeatData
{
    public int score;
    public string ratio;
}
