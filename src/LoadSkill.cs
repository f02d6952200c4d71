using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 读取技能和皮肤配置表: the CSV text assets under Resources are tab separated with a header row,
/// as the other tables of the game (see HeroSkinManager). Tables are read once and kept.
/// </summary>
public static class LoadSkill
{
    public const string SKIN_CONFIG_PATH = "CSV/skin_config";
    public const string SENSITIVE_WORD_PATH = "CSV/sensitive_word";

    private static Dictionary<string, Dictionary<int, SkillData>> m_skillTables = new Dictionary<string, Dictionary<int, SkillData>>();
    private static List<SkinItemConfig> m_skinConfigList;
    private static List<string> m_sensitiveWord;

    /// <summary>
    /// Rows of a table without its header; an absent table gives no rows.
    /// </summary>
    private static List<string[]> readRows(string path)
    {
        List<string[]> rows = new List<string[]>();
        TextAsset asset = Resources.Load(path) as TextAsset;
        if (asset == null)
        {
            Debug.LogError("LoadSkill: no table " + path);
            return rows;
        }
        string[] lines = asset.text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            string line = lines[i].TrimEnd('\r');
            if (line.Trim() == string.Empty)
            {
                continue;
            }
            rows.Add(line.Split('\t'));
        }
        return rows;
    }

    private static string col(string[] row, int i)
    {
        return i < row.Length ? row[i].Trim() : string.Empty;
    }

    private static int toInt(string[] row, int i)
    {
        int v;
        int.TryParse(col(row, i), out v);
        return v;
    }

    private static float toFloat(string[] row, int i, float def)
    {
        float v;
        return float.TryParse(col(row, i), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : def;
    }

    private static List<int> toIntList(string s)
    {
        List<int> list = new List<int>();
        foreach (string item in s.Split(new char[] { ';', ':', ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            int v;
            if (int.TryParse(item.Trim(), out v))
            {
                list.Add(v);
            }
        }
        return list;
    }

    /// <summary>
    /// 技能表, keyed by skill id. Columns: type, ContentID, ModiHit, ModiDefence, ModiSpeed,
    /// ModiDistance, ModiArrowSpeed, ModiHitInter, ModiHP, rate, maxLevel, value1..value4, repel,
    /// arrowScale, icon, level, path, skillList (';' separated).
    /// </summary>
    public static Dictionary<int, SkillData> getSkillDictionary(string path)
    {
        Dictionary<int, SkillData> dic;
        if (m_skillTables.TryGetValue(path, out dic))
        {
            return dic;
        }
        dic = new Dictionary<int, SkillData>();
        foreach (string[] row in readRows(path))
        {
            SkillData data = new SkillData();
            data.type = (ESkillType)toInt(row, 0);
            data.ContentID = toInt(row, 1);
            data.ModiHit = toFloat(row, 2, 1f);
            data.ModiDefence = toFloat(row, 3, 1f);
            data.ModiSpeed = toFloat(row, 4, 1f);
            data.ModiDistance = toFloat(row, 5, 1f);
            data.ModiArrowSpeed = toFloat(row, 6, 1f);
            data.ModiHitInter = toFloat(row, 7, 1f);
            data.ModiHP = toFloat(row, 8, 0f);
            data.rate = toFloat(row, 9, 0f);
            data.maxLevel = toInt(row, 10);
            data.value1 = toFloat(row, 11, 0f);
            data.value2 = toFloat(row, 12, 0f);
            data.value3 = toFloat(row, 13, 0f);
            data.value4 = toFloat(row, 14, 0f);
            data.repel = toFloat(row, 15, 1f);
            data.arrowScale = toFloat(row, 16, 1f);
            data.icon = col(row, 17);
            data.level = toInt(row, 18);
            data.path = col(row, 19);
            data.skillList = toIntList(col(row, 20));
            dic[(int)data.type] = data;
        }
        m_skillTables.Add(path, dic);
        return dic;
    }

    /// <summary>
    /// 技能表中的一个技能, null when the id is not in CSV/skill.
    /// </summary>
    public static SkillData GetCurSkillConfig(int skillId)
    {
        SkillData data = null;
        getSkillDictionary("CSV/skill").TryGetValue(skillId, out data);
        return data;
    }

    /// <summary>
    /// 客户端是否认识这个技能: only ids of ESkillType below TYPE_END can be used.
    /// </summary>
    public static bool getCanUse(int skillType)
    {
        return skillType > 0 && skillType < (int)ESkillType.TYPE_END && Enum.IsDefined(typeof(ESkillType), skillType);
    }

    /// <summary>
    /// 技能权重表: mix id -> pool of skill ids. Columns: mix id, skill id, weight; a skill is put in
    /// the pool weight times (at least once), so a random pick follows the weights.
    /// </summary>
    public static Dictionary<int, List<int>> getSkillWeight(string path)
    {
        Dictionary<int, List<int>> weight = new Dictionary<int, List<int>>();
        foreach (string[] row in readRows(path))
        {
            int mix = toInt(row, 0);
            int skillId = toInt(row, 1);
            int count = Math.Max(1, toInt(row, 2));
            List<int> list;
            if (!weight.TryGetValue(mix, out list))
            {
                list = new List<int>();
                weight.Add(mix, list);
            }
            for (int i = 0; i < count; i++)
            {
                list.Add(skillId);
            }
        }
        return weight;
    }

    /// <summary>
    /// 皮肤配置表, in table order. Columns: id, name, skinId, hp, skillIds, skinDes, skinDescn, buy,
    /// skinPrice, unlockConditions, skinType, skinIndex, skinNew, deathshow, bloodposition,
    /// prefabName, handPrefab, arrowPath, wuqiName, wuqi_icon, spriteType, changeWeaponType.
    /// </summary>
    public static List<SkinItemConfig> getSkinConfigList()
    {
        if (m_skinConfigList != null)
        {
            return m_skinConfigList;
        }
        m_skinConfigList = new List<SkinItemConfig>();
        foreach (string[] row in readRows(SKIN_CONFIG_PATH))
        {
            SkinItemConfig item = new SkinItemConfig();
            item.id = toInt(row, 0);
            item.name = col(row, 1);
            item.skinId = col(row, 2);
            item.hp = toInt(row, 3);
            item.skillIds = col(row, 4);
            item.skinDes = col(row, 5);
            item.skinDescn = col(row, 6);
            item.buy = toInt(row, 7);
            item.skinPrice = toInt(row, 8);
            item.unlockConditions = col(row, 9);
            item.skinType = toInt(row, 10);
            item.skinIndex = toInt(row, 11);
            item.skinNew = toInt(row, 12);
            item.deathshow = col(row, 13);
            item.bloodposition = toFloat(row, 14, 0f);
            item.prefabName = col(row, 15);
            item.handPrefab = col(row, 16);
            item.arrowPath = col(row, 17);
            item.wuqiName = col(row, 18);
            item.wuqi_icon = col(row, 19);
            item.spriteType = toInt(row, 20);
            item.changeWeaponType = toInt(row, 21);
            m_skinConfigList.Add(item);
        }
        return m_skinConfigList;
    }

    /// <summary>
    /// 通过皮肤id查找配置, null when the id is not in the table.
    /// </summary>
    public static SkinItemConfig getSkinItemConfigOfKey(int id)
    {
        List<SkinItemConfig> list = getSkinConfigList();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
            {
                return list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 首充赠送的皮肤: the skin table's row with buy 3 (the skin shop shows the first-purchase button on it); 0
    /// when the table names none.
    /// </summary>
    public static int getFirstChargeSkinId()
    {
        List<SkinItemConfig> list = getSkinConfigList();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].buy == 3)
            {
                return list[i].id;
            }
        }
        return 0;
    }

    /// <summary>
    /// 敏感词: one word a row (first column) of the sensitive word table.
    /// </summary>
    public static List<string> GetSensitiveWord()
    {
        if (m_sensitiveWord == null)
        {
            m_sensitiveWord = new List<string>();
            foreach (string[] row in readRows(SENSITIVE_WORD_PATH))
            {
                string word = col(row, 0);
                if (word != string.Empty)
                {
                    m_sensitiveWord.Add(word);
                }
            }
        }
        return m_sensitiveWord;
    }
}
