/// <summary>
/// Kinds of activity egg pools (the eggType of box items).
/// </summary>
public class TaskType
{
    // 普通蛋
    public const int TYPE_EGG = 1;
    // 宠物礼包
    public const int TYPE_PKG = 2;
}
