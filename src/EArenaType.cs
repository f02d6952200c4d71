/// <summary>
/// Arenas; the value is the index into UserDataManager.arenaData.arenaList (1-4), eALL is 0.
/// </summary>
public enum EArenaType
{
    eALL,
    eLow,
    eHeigh,
    eHot,
    eDark,
}
