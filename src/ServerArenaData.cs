using UnityEngine;
using LitJson;

/// <summary>
//  使用jason数据结构序列化发包内容
/// </summary>
public class ServerUserArenaItemData : Serialize
{
    public int arenaId = 0;     //战场id

    /// <summary>
    /// Flags in these packets are ints, not bools, because the server sends 0 and 1; the same holds
    /// for the other unlock fields.
    /// </summary>
    public int unlock = 0;//是否解锁，0否，1是
    public int maxonlineScore = 0;//在线最高分数
    public int maxofflineScore = 0;//线下最高分数
    //在线杀怪数
    public int killonline = 0;
    //线下杀怪数
    public int killoffline = 0;
    //在线额外杀怪奖励数
    public int killonlineover = 0;
    //线下额外杀怪奖励数
    public int killofflineover = 0;
    //在线最高血量
    public int maxHPonline = 0;
    //线下最高血量
    public int maxHPoffline = 0;
    //战场游戏次数
    public int gameNumber = 0;

    public ServerUserArenaItemData()
    { }
}

public class ServerUserArenaData : Serialize
{    
    //高级战场第一次解锁
    public int highFirstUnlock = 0;
    //战场列表
    public ServerUserArenaItemData[] list = null;
    public ServerUserArenaData()
    { }
}
