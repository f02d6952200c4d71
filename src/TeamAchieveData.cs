/// <summary>
/// 组队成就：成就 id 及其任务，UserDataManager.TeamConfigData 存在本地。
/// </summary>
public class TeamAchieveData
{
    public int id;
    public DoubleEggAchieveUpLoadItem[] taskList = new DoubleEggAchieveUpLoadItem[0];
}
