using UnityEngine;

/// <summary>
/// 跟随玩家的相机 (on the camera's parent); the hawkeye skills pull it back to see further.
/// </summary>
public class CameraManager : MonoBehaviour
{
    public const float SNIPER_DISTANCE = 1.3f;  //鹰眼视野倍数

    public bool isSniper;
    public float viewScale = 1f;

    public void setSniper()
    {
        isSniper = true;
        viewScale = SNIPER_DISTANCE;
    }
}
