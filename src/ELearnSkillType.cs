/// <summary>
/// 技能来源: the key of a hero's server skill lists (1 = level-up list, other keys = skin skills),
/// also sent back with each learned skill.
/// </summary>
public enum ELearnSkillType
{
    eLevel = 1,     //升级学到的技能
    eSkin = 2,      //皮肤技能
}
