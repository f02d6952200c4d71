/*
 * Defines the game modes and a scene component that holds the current one. The component registers
 * itself with GameLogic on Start and sorts modes into limited or not.
 */
using UnityEngine;

//游戏模式管理器
//游戏模式类型定义
public enum EModeType
{
    eOneUnlimited = 0,
    eOneLimited,
    eTeamUnlimited,//组队无限挑战模式
    eTeamLimited,
    e5V5Limited,
    eBattleRoyale,//大逃杀
	eClockMode, 
	eQualifying, //5V5定位赛模式
    eOneUnlimitedNew,
    eOneUnlimitedRoomNew,
    eMulti,
};
public class ModeManager : MonoBehaviour
{
    [Header("游戏模式")]
    [SerializeField]
    private EModeType modeType = EModeType.eOneUnlimited;
    // Use this for initialization
    void Start()
    {
        GameLogic.SetModeManager(this);
    }
    //获取游戏模式类型
    public EModeType getModeType()
    {
        return modeType;
    }
    //设置游戏模式
    public void setModeType(EModeType type)
    {
        modeType = type;
    }
    //是否是有限制的模式
    public bool getModeLimited()
    {
        // Seven modes count as not limited, e5V5Limited among them despite its name. eOneLimited,
        // eTeamLimited, eClockMode and eMulti return true.
        if (modeType == EModeType.eOneUnlimited || modeType == EModeType.eTeamUnlimited || modeType == EModeType.e5V5Limited 
            || modeType == EModeType.eOneUnlimitedNew || modeType == EModeType.eOneUnlimitedRoomNew || modeType == EModeType.eBattleRoyale || modeType == EModeType.eQualifying)
        {
            return false;
        }
        return true;
    }
}
