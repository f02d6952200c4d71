/// <summary>
/// 皮肤配置: one row of the skin config table (a hero or skin: price, unlock source, skills,
/// model and weapon).
/// </summary>
public class SkinItemConfig
{
    public int id;
    public string name;
    public string skinId;           //资源id
    public int hp;
    public string skillIds;         //技能id, ';' 分隔
    public string skinDes;
    public string skinDescn;
    public int buy;                 //解锁方式 (HeroSkinManager.HERO_SKIN_STA_*)
    public int skinPrice;
    public string unlockConditions;
    public int skinType;
    public int skinIndex;
    public int skinNew;
    public string deathshow;
    public float bloodposition;
    public string prefabName;
    public string handPrefab;
    public string arrowPath;
    public string wuqiName;
    public string wuqi_icon;        //武器图标
    public int spriteType;
    public int changeWeaponType;

    /// <summary>
    /// 是否有武器图标: the first skill id of such a skin shows the weapon text.
    /// </summary>
    public bool hasWiQiIcon()
    {
        return !string.IsNullOrEmpty(wuqi_icon) && wuqi_icon != "0";
    }
}
