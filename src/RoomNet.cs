using UnityEngine;

/// <summary>
/// 房间网络组件: RoomManager 启动时挂到房间对象上 (GameLogic.RoomManager.RoomNet)
/// </summary>
public class RoomNet : MonoBehaviour
{
}
