/// <summary>
/// The chosen arena and the score multipliers: online play scores onNetTimes times, each arena
/// its own multiple.
/// </summary>
public class AgeManager : Singleton<AgeManager>
{
    public EArenaType arenaType = EArenaType.eLow;
    // 联网倍数
    public int onNetTimes = 2;

    // 竞技场倍数：低级 1，高级 2，火热 3，黑暗 4
    public int getArenaTimes()
    {
        if (arenaType == EArenaType.eALL)
        {
            return 1;
        }
        return (int)arenaType;
    }

    public bool getArenaUnlock(EArenaType type)
    {
        return Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)type].unlock;
    }

    // 竞技场名字的语言 TID
    public string getArenaTidByType(int type)
    {
        return "arena_name_" + type;
    }

    // 当前竞技场的技能权重表
    public string getSkillWeightPath()
    {
        return "CSV/skill_weight_" + (int)arenaType;
    }
}
