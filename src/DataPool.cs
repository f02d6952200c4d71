/// <summary>
/// Data handed from the battle to the screens after it.
/// </summary>
public class DataPool : Singleton<DataPool>
{
    public class BattleData
    {
        // 最后一个活下来的
        public bool theLastOne;
    }

    public BattleData battleData = new BattleData();
}
