using UnityEngine;

/// <summary>
/// 其他玩家的移动: an online hero driven by the server snapshots (position, HP, level).
/// </summary>
public class EnemyMove : MonoBehaviour
{
    public long entityId;
    public int userId;
    public int level;

    /// <summary>
    /// Applies one snapshot; the server's y is the world z, height stays 1.
    /// </summary>
    public void onUpdate(SocketHeroData data)
    {
        entityId = data.entityId;
        userId = data.userId;
        level = data.level;
        if (data.point != null)
        {
            transform.position = new Vector3(data.point.x, 1f, data.point.y);
        }
        HPController hpCtrl = GetComponent<HPController>();
        if (hpCtrl != null)
        {
            hpCtrl.setHP(data.hp, data.hpMax);
            hpCtrl.SetBlueHP(data.blueHp);
        }
    }
}
