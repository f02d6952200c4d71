using UnityEngine;
/// <summary>
///  以后注意：有些东西尽量不要删！！！ 如果出什么bug  至少有后路可以寻找
/// </summary>
public class GzEdition {



    public const bool LOGIC_1_6_0 = true;
    public const bool LOGIC_1_6_0_PET_MOVE = true;

    public const bool LOG_1_6_0 = false;

    /// <summary>
    /// 两两组合 孵化 1.6.0 配对逻辑
    /// </summary>
    public const bool E_1_6_0_PAIR_LOGIC = true;

    /// <summary>
    /// 创建技能数据
    /// </summary>
    public const bool E_1_6_0_TEST_CREATE_SKILL_DATA = true;//！！！线上一定要是false！！！！



    /// <summary>
    /// 读取技能数据
    /// </summary>
    public const bool E_1_6_0_TEST_READ_SKILL_DATA = false;

    public const bool E_1_6_0_TEST_EGG = false;
}
