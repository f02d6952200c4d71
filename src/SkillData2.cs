using System.Collections.Generic;

/// <summary>
/// 服务器技能配置: one entry of the game config's skillDatas, in the JSON types LitJson reads
/// (ints and doubles); SkillData.create turns it into a SkillData.
/// </summary>
public class SkillData2
{
    public int type;
    public int ContentID;
    public double ModiHit = 1;
    public double ModiDefence = 1;
    public double ModiSpeed = 1;
    public double ModiDistance = 1;
    public double ModiArrowSpeed = 1;
    public double ModiHitInter = 1;
    public double ModiHP;
    public double rate;
    public int maxLevel;
    public double value1;
    public double value2;
    public double value3;
    public double value4;
    public double repel = 1;
    public double arrowScale = 1;
    public string icon;
    public int level;
    public string path;
    public List<int> skillList;
}
