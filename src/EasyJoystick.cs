using UnityEngine;

/// <summary>
/// 摇杆: a move or shoot stick; speed is how fast the move stick moves the player.
/// </summary>
public class EasyJoystick : MonoBehaviour
{
    public Vector2 speed = Vector2.one;
}
