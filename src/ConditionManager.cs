using System.Collections.Generic;

/// <summary>
/// 解锁条件: the skin list and the arena unlock check after a match.
/// </summary>
public class ConditionManager : Singleton<ConditionManager>
{
    public const int BEAT_PER_ARENA = 5;        //每级竞技场需要的本局击杀数
    public const int ABOVE_BEAT_PER_ARENA = 1;  //每级竞技场需要的本局击杀排名高于自己的人数

    public int onLineBeatNum;           //本局击杀数
    public int onLineAboveMeBeatNum;    //本局击杀排名高于自己的数

    public List<SkinItemConfig> getSkinConfigItem()
    {
        return LoadSkill.getSkinConfigList();
    }

    /// <summary>
    /// 是否解锁该竞技场: the arena before it must be open, and this match must reach its kills
    /// (5 a level) or its kills of higher-ranked players (1 a level).
    /// </summary>
    public bool checkUnlockTheArena(EArenaType type)
    {
        int index = (int)type;
        if (index <= 0)
        {
            return true;
        }
        UserArenaData arenaData = Singleton<UserDataManager>.Instance.arenaData;
        if (arenaData == null || arenaData.arenaList == null || index >= arenaData.arenaList.Length || !arenaData.arenaList[index - 1].unlock)
        {
            return false;
        }
        return onLineBeatNum >= BEAT_PER_ARENA * index || onLineAboveMeBeatNum >= ABOVE_BEAT_PER_ARENA * index;
    }
}
