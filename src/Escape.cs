using UnityEngine;

/// <summary>
/// 大逃杀: the battle royale layer (prefab/Escape/EscapeManager) with the poison circles and the
/// kill board; registers itself with GameLogic as soon as it is created.
/// </summary>
public class Escape : MonoBehaviour
{
    public CircleController circleController;   //毒圈
    public KillBoardControl killBoradController; //击杀广播

    void Awake()
    {
        if (circleController == null)
        {
            circleController = GetComponentInChildren<CircleController>();
        }
        if (circleController == null)
        {
            circleController = gameObject.AddComponent<CircleController>();
        }
        if (killBoradController == null)
        {
            killBoradController = GetComponentInChildren<KillBoardControl>();
        }
        GameLogic.SetEscape(this);
    }

    /// <summary>
    /// 开始毒雾: the circles the pairing data gave.
    /// </summary>
    public void StartFog()
    {
        if (EscapeConfig.toxicSmogInfos == null)
        {
            return;
        }
        foreach (ToxicSmog smog in EscapeConfig.toxicSmogInfos)
        {
            circleController.refreshSmogByData(smog);
        }
    }
}
