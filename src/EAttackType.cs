/// <summary>
/// 攻击方式: normal shots, or charged (蓄力) shots that fire by themselves or on release.
/// </summary>
public enum EAttackType
{
    eNormal,        //普通攻击
    eXuliAuto,      //蓄力自动发射
    eXuliActive,    //蓄力主动发射
}
