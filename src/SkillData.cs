/*
 * SkillData.create copies one server SkillData2 entry field by field into a new SkillData,
 * narrowing each double to float. Null icon and path become empty strings, and a null skillList
 * leaves the new empty list, so callers need not check those three for null.
 */
using System.Collections.Generic;

/// <summary>
/// 技能配置: one skill's values, read from CSV/skill or built from the server's SkillData2. The
/// Modi* values multiply the player's stats, value1..value4 are the skill's own numbers.
/// </summary>
public class SkillData
{
    public ESkillType type;
    public int ContentID;           //技能描述id (skill_content_des_ + ContentID)
    /// <summary>
    /// The multipliers default to 1 so that a stat the config leaves out stays unchanged, while
    /// ModiHP defaults to 0 because it is added.
    /// </summary>
    public float ModiHit = 1f;
    public float ModiDefence = 1f;
    public float ModiSpeed = 1f;
    public float ModiDistance = 1f;
    public float ModiArrowSpeed = 1f;
    public float ModiHitInter = 1f;
    public float ModiHP;            //加的最大血量
    public float rate;
    public int maxLevel;
    public float value1;
    public float value2;
    public float value3;
    public float value4;
    public float repel = 1f;
    public float arrowScale = 1f;
    public string icon = string.Empty;
    public int level;
    public string path = string.Empty;  //技能资源路径
    public List<int> skillList = new List<int>();   //实际配置类型id

    public static SkillData create(SkillData2 data)
    {
        SkillData skillData = new SkillData();
        // The int is cast without a range check, so an unknown server type becomes an ESkillType
        // value with no named member.
        skillData.type = (ESkillType)data.type;
        skillData.ContentID = data.ContentID;
        // The double-to-float casts keep about seven significant digits, which is ample for
        // multipliers such as 1.25.
        skillData.ModiHit = (float)data.ModiHit;
        skillData.ModiDefence = (float)data.ModiDefence;
        skillData.ModiSpeed = (float)data.ModiSpeed;
        skillData.ModiDistance = (float)data.ModiDistance;
        skillData.ModiArrowSpeed = (float)data.ModiArrowSpeed;
        skillData.ModiHitInter = (float)data.ModiHitInter;
        skillData.ModiHP = (float)data.ModiHP;
        skillData.rate = (float)data.rate;
        skillData.maxLevel = data.maxLevel;
        skillData.value1 = (float)data.value1;
        skillData.value2 = (float)data.value2;
        skillData.value3 = (float)data.value3;
        skillData.value4 = (float)data.value4;
        skillData.repel = (float)data.repel;
        skillData.arrowScale = (float)data.arrowScale;
        skillData.icon = data.icon ?? string.Empty;
        skillData.level = data.level;
        skillData.path = data.path ?? string.Empty;
        if (data.skillList != null)
        {
            // AddRange copies the ids into this object's own list, so later changes to the server
            // list do not reach this SkillData.
            skillData.skillList.AddRange(data.skillList);
        }
        return skillData;
    }
}
