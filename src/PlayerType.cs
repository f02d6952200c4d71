/// <summary>
/// 角色类型: the local player or another hero in the match.
/// </summary>
public enum PlayerType
{
    ePlayer,    //玩家自己
    eEnemy,     //其他玩家
}
