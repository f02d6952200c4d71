/*
 * Tracks which skills a player, AI or monster owns during a match, applies each new skill's
 * effects to the PlayerEvent, ArrowEvent and HP components, and draws the skills offered on
 * level-up. Learning goes through switchSkillType: it maps the id through Lua, records it, applies
 * a one-time effect, rebuilds live stats from base values in updateBaseAttributes, then shrinks
 * the random pool. Offers come from two lists. m_currentSkill is built once from the weight entry
 * chosen by skillRandomMix. m_currentSkillShow is a copy of it, refilled by ResetCurrentSkillShow
 * and consumed by getRandomV1. checkTarget or check is expected to run first, because it caches
 * the components and fills both pools.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillController : MonoBehaviour
{
    #region 属性信息
    public static int V2MaxNumber = 5;
    public static int v3MaxNumber = 1;
    /// <summary>
    /// Keyed by the converted skill id, so each id is held at most once and learning it again adds
    /// no second stack. Weapon and trajectory conflicts remove entries from here.
    /// updateBaseAttributes multiplies in every entry's Modi factors each time it runs.
    /// </summary>
    public Dictionary<int, SkillData> m_currentSkillList = new Dictionary<int, SkillData> { };    //玩家当前拥有的技能

    /// <summary>
    /// Working copy of m_currentSkill for one round of draws. getRandomV1 removes each drawn id and
    /// its temp-mask ids from it, and ResetCurrentSkillShow refills it.
    /// </summary>
    public List<int> m_currentSkillShow = new List<int> { };    //玩家可以随机到的随机技能
    /// <summary>
    /// Ids copied from the weight list of skillRandomMix with duplicates kept, so an id listed
    /// twice is twice as likely to be drawn. Learned ids (through the Lua remove id) and masked ids
    /// are taken out, and weapons displaced by a new weapon are put back by addToRandom.
    /// </summary>
    public List<int> m_currentSkill = new List<int>();   //玩的可以随机到的所有技能

    [Header("升级学到的技能列表")]
    public List<ESkillType> m_learnSkillList = new List<ESkillType>();     //升级得到的技能
    [Header("皮肤技能列表")]
    public List<ESkillType> m_skinSkillList = new List<ESkillType>();      //皮肤得到的技能

    [Header("升级 野怪爆的技能总列表")]
    [SerializeField]//野怪有
    List<ESkillType> m_allLearnList = new List<ESkillType>();              //学到的技能

    /// <summary>
    /// Read by getRandomV2 and getMonsterV2; this class only draws from it.
    /// </summary>
    public List<int> m_unsualList = new List<int> { };
    /// <summary>
    /// Read by getRandomV3; this class only draws from it.
    /// </summary>
    public List<int> m_bestList = new List<int> { };
    private PlayerEvent m_playerEvent;
    private ArrowEvent m_arrowEvent;
    private EatController m_eatCtrl;
    private HPController m_hpCtrl;

    /// <summary>
    /// Compared in updateLevel to skip repeats, and it must be above 4 for the AI to draw from
    /// m_bestList.
    /// </summary>
    public int level = 1;
    private int maxLevel = 30;

    /// <summary>
    /// -1 means no weight entry has been chosen yet. initCurrentList sets it once through
    /// randomMix, and addToRandom later uses it to look up the same entry.
    /// </summary>
    public int skillRandomMix = -1;

    public int killNumber = 0; //击杀人数
    public int totalCount = 0; //随机次数
    private int m_index = 0;    //随机索引

    public int initSkillNumber = 0;
    private int v2Number = 0;
    private int v3Number = 0;

    /// <summary>
    /// Nine offer slots, with -1 marking an empty one. random9 fills all of them, random(i) reads
    /// slot i, and the AI draw methods clear them.
    /// </summary>
    public int[] m_ran9 = { -1, -1, -1, -1, -1, -1, -1, -1, -1 };
    private int m_ran9Index = 0;
    /// <summary>
    /// The AI draws use m_unsualList only while this is below UnusualMaxCount (5). This class
    /// compares it but never changes it.
    /// </summary>
    public int unusualCount = 0;
    private static int UnusualMaxCount = 5;

    /// <summary>
    /// The AI draws use m_bestList only while this is below BestMaxCount (1).
    /// </summary>
    private int bestCount = 0;
    private static int BestMaxCount = 1;
    /// <summary>
    /// Set by Special_Continue3. Once true, later ordinary weapon and top-weapon skills keep the
    /// current attack mode instead of resetting attackType to eNormal; melee and charged weapons
    /// still overwrite it.
    /// </summary>
    private bool bLockAttackMode = false;

    #endregion

    #region 方法
    /// <summary>
    /// Caches components and seeds the pools. checkTarget already reaches initCurrentList through
    /// resetSkill, so the second call returns at once because skillRandomMix is no longer -1.
    /// </summary>
    public void check()
    {
        checkTarget();
        initCurrentList();
    }

    void Start()
    {
    }

    //检测必须组件
    public void checkTarget()
    {
        m_playerEvent = GetComponent<PlayerEvent>();
        m_arrowEvent = GetComponent<ArrowEvent>();
        // Needs a child named box_eat carrying an EatController. Transform.Find returns null when
        // it is missing, and GetComponent then throws.
        m_eatCtrl = transform.Find("box_eat").GetComponent<EatController>();
        m_hpCtrl = GetComponent<HPController>();
        // 重置
        resetSkill();
    }

    /// <summary>
    /// Scale grows by 0.05 per level above 1 and is capped at 1.7. Level 11 gives 1.5, level 15
    /// reaches 1.7, and level 20 would give 1.95 but is clamped. Passing the current level returns
    /// early, so the scale is not reapplied.
    /// </summary>
    public void updateLevel(int _level)
    {
        if (level == _level)
        {
            return;
        }
        level = _level;
        float scale = (level - 1) * 0.05f + 1f;
        if (scale > 1.7f)
        {
            scale = 1.7f;
        }
        // Fetched lazily here so the scale can be set even before checkTarget has cached the
        // component.
        if (m_playerEvent == null)
        {
            m_playerEvent = GetComponent<PlayerEvent>();
        }
        m_playerEvent.setPlayerScale(scale);
    }
    /// <summary>
    /// Nail objects spawned by UpdateBodyNail; its next call destroys these before placing new
    /// ones.
    /// </summary>
    List<UnityEngine.GameObject> nails = new List<GameObject>();

    /// <summary>
    /// Applies server-sent skill lists incrementally. Key 1 is the level list and any other key the
    /// skin list, and each list is replayed only from the count already recorded locally. With 3
    /// learned skills and a server list of 5, only indices 3 and 4 are applied. isServer is passed
    /// as true so nothing is uploaded back.
    /// </summary>
    public void checkNewSkill(Dictionary<int, List<int>> skillDic)
    {
        // A null or empty dictionary returns before the monster distance below is set.
        if (skillDic == null || skillDic.Count <= 0)
        {
            return;
        }

        foreach (var item in skillDic)
        {
            List<int> temp = item.Value;
            if (item.Key == 1)
            {
                for (int i = this.m_learnSkillList.Count; i < temp.Count; i++)
                {
                    int value = temp[i];
                    switchSkillType(value, (ELearnSkillType)item.Key, true);
                }
            }
            else
            {
                for (int i = this.m_skinSkillList.Count; i < temp.Count; i++)
                {
                    int value = temp[i];
                    switchSkillType(value, (ELearnSkillType)item.Key, true);
                }
            }
        }
        // Runs after the loop because switchSkillType ends in updateBaseAttributes, which rebuilds
        // distance from baseDistance. Setting 8 afterwards keeps that value for monsters.
        if (m_playerEvent.isMonster)
        {
            //擂台怪物决斗态  或者pvp惩罚
            m_playerEvent.distance = 8;
        }

    }

    /// <summary>
    /// 怪物是已经学习过的 已经更新了技能 在来一遍会导致 怪物重建为ai
    /// </summary>
    /// <param name="skillDic"></param>
    /// <returns></returns>
    public bool isMonsterHaveRebuild(Dictionary<int, List<int>> skillDic)
    {
        // Only a monster that already owns skills is checked. If the total number of ids across
        // the server lists differs from the number of owned entries, the enemy is destroyed
        // through EnemyManager and true is returned; otherwise false. skillDic must be non-null
        // once this branch is entered.
        if (m_playerEvent.isMonster && m_currentSkillList.Count > 0)
        {
            int skillCnt = 0;
            foreach (var item in skillDic)
            {
                List<int> temp = item.Value;
                skillCnt += temp.Count;
            }
            if (m_currentSkillList.Count != skillCnt)
            {
                Singleton<EnemyManager>.Instance.destoryEnemy(m_playerEvent.eid);
                return true;
            }
        }
        return false;
    }
    void Update()
    {
    }

    //刷新子弹实际类型id 主角
    private void RefreshEffectBulletSkillID()
    {
        // Reset to 0 first, so the id stays 0 when no learned skill has entries in its bullet
        // config.
        m_playerEvent.EffetBulletSkillID = 0;
        Dictionary<int, SkillData> mDictionary = LoadSkill.getSkillDictionary("CSV/skill");
        // Scans in learning order and stops at the first skill whose CSV entry has a non-empty
        // skillList, so the earliest such skill wins over later ones.
        foreach (var item in m_allLearnList)
        {
            int key = (int)item;
            SkillData skillData = null;
            if (mDictionary.TryGetValue(key, out skillData) && skillData.skillList.Count > 0)
            {
                //尝试读取技能配置文件 存在并且包含实际配置类型id
                m_playerEvent.EffetBulletSkillID = key;
                break;
            }
        }
    }

    /// <summary>
    /// 转换技能
    /// </summary>
    /// <param name="skillID"></param>
    public void switchSkillType(int skillID, ELearnSkillType type = ELearnSkillType.eLevel, bool isServer = false)
    {
        // Learns one skill in a fixed order. It maps the id through Lua and rejects unknown ids,
        // uploads the skill when this is the local online player, and records it in the lists. It
        // returns if the skill is already owned, otherwise copies the template into
        // m_currentSkillList and applies the type's one-time effect. It then rebuilds derived
        // stats, shrinks the random pool and refreshes the bullet id. The two id checks return
        // before anything is recorded.
        int id = skillID;
        int remIndex = id;
        int changeIndex = id;

        //检测是否需要组装转换后的技能
        remIndex = int.Parse((LuaFramework.Util.CallMethod("PetDataDicSystem", "GetRemoveLogicSkill", skillID)[0].ToString()));

        changeIndex = int.Parse((LuaFramework.Util.CallMethod("PetDataDicSystem", "GetChangeSkill", skillID)[0].ToString()));
        // Only ids from 1 to 19999 that also exist in SkillManager.m_SkillList are learned.
        // Anything else returns with nothing recorded or applied.
        if (changeIndex <= 0 || changeIndex >= 20000)
        {
            return;
        }

        if (!Singleton<SkillManager>.Instance.m_SkillList.ContainsKey(changeIndex))
        {
            return;
        }

        // Upload happens only when all four hold: online, local player (ePlayer), uploadable type,
        // and the call did not come from server data. This keeps replays from checkNewSkill from
        // being sent back.
        if (Singleton<GameValues>.Instance.OnNet && m_playerEvent.playerType == PlayerType.ePlayer && getCanUpLoad((ESkillType)changeIndex) && !isServer)
        {
            // If m_mySkill is an array whose first entry is -1, the whole array is cleared before
            // this method adds the new id at its end.
            if (Singleton<SkillManager>.Instance.m_mySkill.IsArray && (int)Singleton<SkillManager>.Instance.m_mySkill[0] == -1)
            {
                Singleton<SkillManager>.Instance.m_mySkill.Clear();
            }
            if (Debugger.ifLog)
            {
                Debugger.Log("[test] learnSkillId " + changeIndex + " " + ((ESkillType)changeIndex) + " " + type);
            }
            Singleton<TempNetData>.Instance.learnSkillId = changeIndex;
            Singleton<TempNetData>.Instance.learnSkillType = (int)type;
            GzNetLogic.Instance().setUpdateOfSkill();
        }

        // RandomAgain types are never recorded in the learn, skin or all-learned lists, so they do
        // not shift checkNewSkill offsets or affect the bullet id.
        if (getCanUpLoad((ESkillType)changeIndex))
        {
            if (type == ELearnSkillType.eLevel)
            {
                m_learnSkillList.Add((ESkillType)changeIndex);
            }
            else
            {
                // For the local player, the first skin skill calls initSkinData while the skin
                // list is still empty.
                if (m_skinSkillList.Count == 0 && m_playerEvent.playerType == PlayerType.ePlayer)
                {
                    m_playerEvent.initSkinData();
                }
                m_skinSkillList.Add((ESkillType)changeIndex);
            }
            m_allLearnList.Add((ESkillType)changeIndex);
        }

        // Added for every accepted id, duplicates included, and before the ownership check.
        Singleton<SkillManager>.Instance.m_mySkill.Add(changeIndex);

        //升级技能属于本局中，同一个技能不叠加
        if (m_currentSkillList.ContainsKey(changeIndex))
        {
            return;
        }

        //将技能添加到current表格
        SkillData skillData = new SkillData();
        // Starts at level 1, and every stat field is copied from the SkillManager template for
        // changeIndex.
        skillData.level = 1;
        skillData.maxLevel = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].maxLevel;
        skillData.value1 = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].value1;
        skillData.value2 = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].value2;
        skillData.value3 = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].value3;
        skillData.value4 = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].value4;
        skillData.type = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].type;
        skillData.icon = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].icon;
        skillData.ModiArrowSpeed = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].ModiArrowSpeed;
        skillData.ModiDefence = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].ModiDefence;
        skillData.ModiDistance = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].ModiDistance;
        skillData.ModiHit = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].ModiHit;
        skillData.ModiHitInter = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].ModiHitInter;
        skillData.ModiHP = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].ModiHP;
        skillData.ModiSpeed = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].ModiSpeed;
        skillData.rate = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].rate;
        skillData.repel = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].repel;
        skillData.arrowScale = Singleton<SkillManager>.Instance.m_SkillList[changeIndex].arrowScale;

        m_currentSkillList.Add(changeIndex, skillData);

        // Per-type one-time effects. Additive bonuses go into PlayerEvent's base fields, which
        // updateBaseAttributes later copies into the live fields before applying Modi multipliers.
        // For example, baseHit 10 plus value1 5 becomes 15, and with one owned skill whose ModiHit
        // is 1.2, hit ends at 18.
        switch (m_currentSkillList[changeIndex].type)
        {
            case ESkillType.Ability_AddMaxHp1:
            case ESkillType.Ability_AddMaxHp2:
            case ESkillType.Ability_AddMaxHp3:
            case ESkillType.Ability_AddMaxHp4:
            case ESkillType.Ability_AddMaxHp5:
                m_playerEvent.m_hpController.addMaxHP(m_currentSkillList[changeIndex].value1);
                break;
            case ESkillType.Ability_AddHit1:
            case ESkillType.Ability_AddHit2:
            case ESkillType.Ability_AddHit3:
            case ESkillType.Ability_AddHit4:
            case ESkillType.Ability_AddHit5:
            case ESkillType.New_Ability_AddHit5:
                m_playerEvent.baseHit = m_playerEvent.baseHit + m_currentSkillList[changeIndex].value1;
                break;
            case ESkillType.Ability_AddDistance1:
            case ESkillType.Ability_AddDistance2:
            case ESkillType.Ability_AddDistance3:
            case ESkillType.New_Ability_AddDistance3:
                float tempF = m_playerEvent.baseDistance;
                tempF = tempF + m_currentSkillList[changeIndex].value1;
                m_playerEvent.baseDistance = tempF;
                break;
            case ESkillType.Ability_AddDefence1:
            case ESkillType.Ability_AddDefence2:
            case ESkillType.Ability_AddDefence3:
                m_playerEvent.baseDefence = m_playerEvent.baseDefence + m_currentSkillList[changeIndex].value1;
                break;
            case ESkillType.Ability_HitInterval1:
            case ESkillType.Ability_HitInterval2:
            case ESkillType.Ability_HitInterval3:
                break;
            case ESkillType.Ability_ArrowSpeed1:
            case ESkillType.Ability_ArrowSpeed2:
            case ESkillType.Ability_ArrowSpeed3:
            case ESkillType.Ability_ArrowSpeed4:
            case ESkillType.Ability_ArrowSpeed5:
                m_playerEvent.baseHitSpeed = m_playerEvent.baseHitSpeed + m_currentSkillList[changeIndex].value1;
                break;
            case ESkillType.Special_ArrowThrough:
                m_playerEvent.arrowThroughWall = true;
                break;
            case ESkillType.Special_ReboundWall://反弹墙1
                // Set to 1 rather than incremented.
                m_playerEvent.reboundCount = 1;
                break;
            case ESkillType.Special_StaticStealth://静止隐身
                m_playerEvent.staticMiss = true;
                m_playerEvent.show(false);
                break;
            case ESkillType.Special_HPDouble:
            case ESkillType.New_Special_HPDouble:
                m_playerEvent.replyHP = m_playerEvent.replyHP + m_currentSkillList[changeIndex].value1; //回血是hp下面那个
                break;
            case ESkillType.Special_ExpUp:
            case ESkillType.New_Special_ExpUp:
                m_playerEvent.replyExp = m_playerEvent.replyExp + m_currentSkillList[changeIndex].value1;
                break;
            case ESkillType.Special_HPLessHitAdd://血量降低时伤害增加
                break;
            case ESkillType.Special_Crit:
            case ESkillType.New_Special_Crit:
                {
                    m_playerEvent.critRate = m_playerEvent.critRate + m_currentSkillList[changeIndex].value1;
                    break;
                }
            case ESkillType.Special_ThroughSlow://穿过减速墙
                m_playerEvent.setThroughWall();
                break;
            case ESkillType.Special_StaticDefenceUp:
                {
                    // The new shield effect is taken from the pool before any earlier one is
                    // destroyed, so only the latest effect stays referenced by staticdun.
                    GameObject Effect_Dun = Singleton<ObjectPool>.Instance.GetObjectByName("Effect/jingzhidun");
                    Effect_Dun.transform.parent = m_playerEvent.m_bodyctrl.EffectMask.transform;
                    Effect_Dun.transform.localPosition = new Vector3(0, 0, 0);
                    Effect_Dun.transform.localRotation = Quaternion.Euler(0, 0, 0);
                    Effect_Dun.transform.localScale = Vector3.one;
                    if (m_playerEvent.staticdun)
                    {
                        Destroy(m_playerEvent.staticdun);
                    }

                    m_playerEvent.staticdun = Effect_Dun;
                }
                break;
            case ESkillType.Special_Vampire://吸血
                m_playerEvent.vampireRatio = m_playerEvent.vampireRatio + m_currentSkillList[changeIndex].value1;
                break;
            case ESkillType.Special_ReboundHit://反伤
                // The ratio is assigned, not added, so the last learned value1 replaces any
                // earlier one.
                m_playerEvent.reboundHitRatio = m_currentSkillList[changeIndex].value1;
                GameObject t_Effect_fanshang = Singleton<ObjectPool>.Instance.GetObjectByName("Effect/fanshang");
                t_Effect_fanshang.transform.parent = m_playerEvent.m_bodyctrl.EffectMask.transform;
                t_Effect_fanshang.transform.localPosition = Vector3.zero;
                t_Effect_fanshang.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                t_Effect_fanshang.transform.localScale = Vector3.one;

                //如果攻击子弹时在草丛中，并且不是自己则特效不显示
                //反弹射击不在子弹生成时添加特效，所以这里判断为玩家在草丛，是否在情况发生时进行
                if (m_playerEvent.IsInGrass() && !m_playerEvent.IsSelf())
                {
                    m_playerEvent.SetRenderEnabled(t_Effect_fanshang.transform, false);
                }

                break;
            case ESkillType.Arrow_Forward:  //前射
            case ESkillType.Barrage_ForwardDouble: //前射二
            case ESkillType.Arrow_Forwardd1:
            case ESkillType.Arrow_Forwardd2:
            case ESkillType.Arrow_Forwardd3:
            case ESkillType.Arrow_Forwardd4:
            case ESkillType.Arrow_Forwardd5:
            case ESkillType.Arrow_Forwardd6:
                // Each of these types adds one forward arrow, and updateArrow is called right
                // after the count changes.
                m_arrowEvent.forwardCount += 1;
                m_arrowEvent.updateArrow();
                break;
            case ESkillType.Arrow_Backward:  // 后射
            case ESkillType.Arrow_Backward1: // 后射
            case ESkillType.Arrow_Backward2: // 后射
            case ESkillType.Arrow_Backward3: // 后射
            case ESkillType.Arrow_Backward4: // 后射
            case ESkillType.Arrow_Backward5: // 后射
            case ESkillType.New_Arrow_Backward5: // 后射
                m_arrowEvent.backwardCount += 1;
                m_arrowEvent.updateArrow();
                break;
            case ESkillType.Arrow_Continue:  // 连续射
            case ESkillType.Arrow_Continue1: // 连续射
            case ESkillType.Arrow_Continue2: // 连续射
            case ESkillType.Arrow_Continue3: // 连续射
                m_arrowEvent.continueCount += 1;
                break;
            case ESkillType.Arrow_Forward1:    //前射一 45度
            case ESkillType.Arrow_Forward45_2: //45二
                // Both 45-degree counts rise together, while Arrow_Forward2 below raises only
                // forward2Count.
                m_arrowEvent.forward1Count += 1;
                m_arrowEvent.forward2Count += 1;
                m_arrowEvent.updateArrow();
                break;
            case ESkillType.Arrow_Forward2:   //前射二 三七度
                m_arrowEvent.forward2Count += 1;
                m_arrowEvent.updateArrow();
                break;
            case ESkillType.Arrow_Up:        //上射
            case ESkillType.Arrow_Up1:       //上射
            case ESkillType.Arrow_Up2:       //上射
                // Up and down counts rise together, while Arrow_Down raises only downCount.
                m_arrowEvent.upCount += 1;
                m_arrowEvent.downCount += 1;
                m_arrowEvent.updateArrow();
                break;
            case ESkillType.Arrow_Down:
                m_arrowEvent.downCount += 1;
                m_arrowEvent.updateArrow();
                break;
            case ESkillType.Change_LaserCannon: //激光
            case ESkillType.Change_BigArrow: //折线箭
            case ESkillType.Change_Track: //追踪
            case ESkillType.Change_Sputter: //喷射
            case ESkillType.Change_Radial: //放射
            case ESkillType.Change_Boomerang: //回旋
            case ESkillType.Change_FireBall: //火球
            case ESkillType.Change_Sickle: //镰刀
            case ESkillType.Change_Shuriken: //苦无
            case ESkillType.Change_Wave: //音波
            case ESkillType.Change_Dumbbell://哑铃
            case ESkillType.Change_BombCircle://炸弹圆
            case ESkillType.Change_BombCross://炸弹十字
            case ESkillType.Change_Cross: //十字
            case ESkillType.Change_Javelin: //标枪
            case ESkillType.Change_Trap://地雷
            case ESkillType.Change_Crescent://新月
            case ESkillType.Change_BlowArrow://吹箭
            case ESkillType.Change_ElectricBall://电球
            case ESkillType.Change_SnowBall://雪球
            case ESkillType.Change_FireCracker://鞭炮
            case ESkillType.Change_MonsterFireBall://火球

                // Weapon swap. removeChange1 drops every other weapon type it lists, plus owned
                // melee weapons, and returns each to the random pool. Their Modi factors then stop
                // counting in updateBaseAttributes below.
                if (bLockAttackMode == false)
                    m_arrowEvent.attackType = EAttackType.eNormal;
                removeChange1(m_currentSkillList[changeIndex].type);
                m_arrowEvent.changHandArrow(m_currentSkillList[changeIndex].type);
                m_arrowEvent.changeArrow();
                m_playerEvent.changeArrow(m_currentSkillList[changeIndex].type); //减速墙
                m_playerEvent.checkAnimation();
                break;
            case ESkillType.Special_Sniper:  //狙击
                // Only the local player gets the sniper flag; for others this skill is recorded
                // with no effect here.
                if (m_playerEvent.playerType == PlayerType.ePlayer)
                {
                    m_arrowEvent.bLearnSniper = true;
                }
                break;
            case ESkillType.Get_Shield:
            case ESkillType.Get_Shield1:
                // Shields, bodyguards and pets are created here only offline. Online, this switch
                // does nothing further for them.
                if (Singleton<GameValues>.Instance.OnNet)
                {

                }
                else
                {
                    m_playerEvent.getShield(0);
                }
                break;
            case ESkillType.Get_Bodyguard:
            case ESkillType.Get_Bodyguard1:
            case ESkillType.Get_Bodyguard33:
                if (!Singleton<GameValues>.Instance.OnNet)
                {
                    m_playerEvent.getShuriken(0);
                }
                break;
            case ESkillType.Ability_Speed:
            case ESkillType.Ability_Speed2:
            case ESkillType.New_Ability_Speed2:
                // Only the local player's moveSpeedBase is raised.
                if (m_playerEvent.playerType == PlayerType.ePlayer)
                {
                    m_playerEvent.moveSpeedBase = m_playerEvent.moveSpeedBase + m_currentSkillList[changeIndex].value1;
                }
                break;
            case ESkillType.Pet_DirectionSameBaby://同射
            case ESkillType.Pet_TrackBaby: //追踪
            case ESkillType.Pet_ObliqueBaby://斜射
            case ESkillType.Pet_Shuriken://苦无
            case ESkillType.Pet_LaserCannonBaby: //激光
            case ESkillType.Pet_SickleBaby: //镰刀
            case ESkillType.Pet_BoomerangBaby: //回旋
            case ESkillType.Pet_BombCircle://炸弹圆
                if (!Singleton<GameValues>.Instance.OnNet)
                {
                    m_playerEvent.createBaby(m_currentSkillList[changeIndex].type);
                }
                break;

            case ESkillType.Barrage_ForwardTribble:      //前射三
                // Adds two forward arrows at once; Barrage_ForwardFour adds three.
                m_arrowEvent.forwardCount += 2;
                m_arrowEvent.updateArrow();
                break;
            case ESkillType.Barrage_ForwardFour:  //前射四
                m_arrowEvent.forwardCount += 3;
                m_arrowEvent.updateArrow();
                break;
            case ESkillType.Barrage_BackwardOne:  // 后射二
                m_arrowEvent.backwardCount += 1;
                m_arrowEvent.updateArrow();
                break;
            case ESkillType.Barrage_Four:        //四方向
                m_arrowEvent.fourDorection = true;
                break;
            case ESkillType.Barrage_Continue3:   //连续射三
                m_arrowEvent.continueCount += 2;
                m_arrowEvent.updateArrow();
                break;
            case ESkillType.Barrage_AutoArrow:     //自动放箭
                // updateTimeInit is set to value1. updateBaseAttributes copies it into updateTime
                // and divides it by every owned skill's ModiHitInter.
                m_arrowEvent.autoType = m_currentSkillList[changeIndex].type;
                m_arrowEvent.updateTimeInit = m_currentSkillList[changeIndex].value1;
                break;
            case ESkillType.Barrage_AK47:     //自动放箭
                m_arrowEvent.autoType = m_currentSkillList[changeIndex].type;
                m_arrowEvent.updateTimeInit = m_currentSkillList[changeIndex].value1;
                break;
            case ESkillType.Barrage_Gatlin:     //自动放箭
                m_arrowEvent.autoType = m_currentSkillList[changeIndex].type;
                m_arrowEvent.updateTimeInit = m_currentSkillList[changeIndex].value1;
                break;
            case ESkillType.Trajectory_CurveSmall:  //小曲线
            case ESkillType.Trajectory_CurveBig:     //大曲线
            case ESkillType.Trajectory_Fold:         //折线
            case ESkillType.Trajectory_Around:         //绕地球
            case ESkillType.Trajectory_RightAngle:         //绕地球
            case ESkillType.Trajectory_Random:         //随机
                // removeChange2 removes only owned CurveSmall, Fold and Around skills. The new
                // type then replaces the single trajectory field.
                removeChange2(m_currentSkillList[changeIndex].type);
                m_arrowEvent.trajectory = m_currentSkillList[changeIndex].type;
                break;
            case ESkillType.Scale_Big2Small:   //越来越小
                m_arrowEvent.scaleType = m_currentSkillList[changeIndex].type;
                // This scale type also adds value1 to baseHit, unlike the other two scale types.
                m_playerEvent.baseHit = m_playerEvent.baseHit + m_currentSkillList[changeIndex].value1;
                break;
            case ESkillType.Scale_Small2Big:   //越来越大
            case ESkillType.Scale_Random:   //越来越大
                m_arrowEvent.scaleType = m_currentSkillList[changeIndex].type;
                break;
            case ESkillType.Special_ADHD: //多动症
            case ESkillType.Special_Uppers: //兴奋剂
            case ESkillType.Special_Skate: //滑冰
                break;
            case ESkillType.Special_Nail: //铁钉皮鞋
                m_playerEvent.nail = true;
                break;
            case ESkillType.Special_NoBurden: //无负担
                m_playerEvent.hitted = m_playerEvent.hitted * m_currentSkillList[changeIndex].value1;
                break;
            case ESkillType.Special_ThroughBlankG: //穿过最里面的减速墙
                m_playerEvent.setThroughBlankG();
                break;
            case ESkillType.Special_Magnet: //磁铁
            case ESkillType.New_Special_Magnet:
                // The eat collider is scaled to value1, which is set rather than multiplied.
                m_eatCtrl.setScale(m_currentSkillList[changeIndex].value1);
                break;
            case ESkillType.Melee_Fire: //炎球
            case ESkillType.Melee_LightSaber: //光刃
            case ESkillType.Melee_Sickle: //镰刀
            case ESkillType.Melee_GoldenCudgel: //金箍棒
                {
                    // attackType is reset even when bLockAttackMode is set. removeChange1 runs
                    // before isMelee is set to true because removing a previously owned melee
                    // weapon clears isMelee and meleeType. The assignments that follow then mark
                    // the new melee weapon.
                    m_arrowEvent.attackType = EAttackType.eNormal;
                    m_arrowEvent.changHandArrow(m_currentSkillList[changeIndex].type);
                    removeChange1(m_currentSkillList[changeIndex].type);
                    m_arrowEvent.isMelee = true;
                    m_arrowEvent.meleeType = m_currentSkillList[changeIndex].type;
                    m_playerEvent.checkAnimation();

                    break;
                }
            case ESkillType.Special_Hawkeye1:
            case ESkillType.Special_Hawkeye2:
                {
                    if (m_playerEvent.playerType == PlayerType.ePlayer)
                    {
                        // Only the local player's camera is switched. The CameraManager is looked
                        // up on the camera's parent.
                        var CM = Singleton<GameValues>.Instance.camera.transform.parent.GetComponent<CameraManager>();
                        CM.setSniper();
                    }
                }
                break;
            case ESkillType.Sight_Glass:
                {
                    m_arrowEvent.changeSightGlass();
                    break;
                }
            case ESkillType.ArenaLow_BigArrow:
                {
                    break;
                }
            case ESkillType.ArenaLow_Garment:
            case ESkillType.ArenaLow_Garment1:
                {
                    break;
                }
            case ESkillType.ArenaLow_Medicine:
                {
                    m_hpCtrl.HPReplySlow();
                    break;
                }
            case ESkillType.ArenaHeigh_LevelUpHPMax:
                m_playerEvent.leveluphpmax = true;
                break;
            case ESkillType.ArenaHeigh_MagicMushroom:
                // Reapplies the player's current scale through setPlayerScale.
                m_playerEvent.setPlayerScale(m_playerEvent.playerCurrentScale);
                break;
            case ESkillType.ArenaHeigh_SmallMushroom:
                m_playerEvent.setPlayerScale(m_playerEvent.playerCurrentScale);
                break;
            case ESkillType.Ability_CoinAdd:
                {
                    if (m_playerEvent.playerType == PlayerType.ePlayer)
                    {
                        // The local player's global coin ratio is set to value1, replacing any
                        // earlier ratio.
                        Singleton<GameValues>.Instance.coinRatio = m_currentSkillList[changeIndex].value1;
                    }

                    break;
                }
            case ESkillType.Ability_Armor:
                {
                    break;
                }
            case ESkillType.Ability_Health:
                break;
            case ESkillType.Get_Nail:
                // Rebuilds the ring of body nails; see UpdateBodyNail.
                UpdateBodyNail();
                break;
            case ESkillType.Ability_AllUp:
            case ESkillType.New_Ability_AllUp:
                {
                    m_playerEvent.baseHit += m_currentSkillList[changeIndex].value1;
                    // value1 goes to base hit and value2 to base distance.
                    m_playerEvent.baseDistance += m_currentSkillList[changeIndex].value2;
                    break;
                }

            case ESkillType.Change_BigLascon:
                {

                    // Charged automatic attack. This type sets attackType whatever bLockAttackMode
                    // is.
                    m_arrowEvent.attackType = EAttackType.eXuliAuto;
                    removeChange1(m_currentSkillList[changeIndex].type);
                    m_arrowEvent.changHandArrow(m_currentSkillList[changeIndex].type);
                    m_arrowEvent.changeArrow();
                    m_playerEvent.changeArrow(m_currentSkillList[changeIndex].type); //减速墙
                    break;

                }
            case ESkillType.Change_Electric:
                {

                    // Same as Change_BigLascon but with eXuliActive, and it does not call
                    // changHandArrow.
                    m_arrowEvent.attackType = EAttackType.eXuliActive;
                    removeChange1(m_currentSkillList[changeIndex].type);
                    m_arrowEvent.changeArrow();
                    m_playerEvent.changeArrow(m_currentSkillList[changeIndex].type); //减速墙
                    break;

                }
            case ESkillType.Ability_AddDistance33:
                {
                    m_playerEvent.baseDistance = m_playerEvent.baseDistance + m_currentSkillList[changeIndex].value1;
                    break;
                }
            case ESkillType.Special_Challenge:
                {
                    m_playerEvent.chanllengeRatio = m_currentSkillList[changeIndex].value1;
                    break;
                }
            case ESkillType.Special_Continue3:
                {
                    // Locks the attack mode so later ordinary weapon and top-weapon skills keep
                    // eXuliActive. continueCount is set to 3 outright rather than increased.
                    bLockAttackMode = true;
                    m_arrowEvent.attackType = EAttackType.eXuliActive;
                    m_arrowEvent.continueCount = 3;
                    m_arrowEvent.setXuliTime(m_currentSkillList[changeIndex].value1);
                    break;
                }
            case ESkillType.Dec_Throw:
            case ESkillType.Dec_Melee:
            case ESkillType.Dec_Trap:
                ESkillType tempSkillType = (ESkillType)changeIndex;
                // Holds one value per Dec type. A repeat overwrites the stored value1; otherwise
                // the type is added.
                if (m_playerEvent.m_decList.ContainsKey(tempSkillType))
                {
                    m_playerEvent.m_decList[tempSkillType] = m_currentSkillList[changeIndex].value1;
                }
                else
                {
                    m_playerEvent.m_decList.Add(tempSkillType, m_currentSkillList[changeIndex].value1);
                }
                break;
            case ESkillType.Special_Coward:
            case ESkillType.New_Special_Coward:
                m_playerEvent.isCoward = true;
                break;
            case ESkillType.ChangeTop_gift://头顶上的武器
                // Sets the weapon shown overhead, then follows the same steps as the ordinary
                // weapons except that removeChange1 is not called.
                m_playerEvent.arrowTopType = m_currentSkillList[changeIndex].type;
                if (bLockAttackMode == false)
                    m_arrowEvent.attackType = EAttackType.eNormal;
                m_arrowEvent.changHandArrow(m_currentSkillList[changeIndex].type);
                m_arrowEvent.changeArrow();//操作下一个的类型
                m_playerEvent.changeArrow(m_currentSkillList[changeIndex].type); //减速墙
                break;
            case ESkillType.Special_BlueHP://蓝条                
            case ESkillType.PET_SKILL_TEST:      //魔兽召唤技能
                // Blue HP is value1 lines, each worth HPController.PER_LINE_VALUE.
                m_playerEvent.m_hpController.SetBlueHP(m_currentSkillList[changeIndex].value1 * HPController.PER_LINE_VALUE);
                break;
            case ESkillType.Special_KillAddHP://击杀附赠
                m_playerEvent.killAddHP += m_currentSkillList[changeIndex].value1;
                break;
            case ESkillType.Attack_DragronDouble://高额双重攻击
                m_arrowEvent.SetDragonAtkDouble(true);
                break;
            case ESkillType.Defense_TrapHarmNoDeath://陷阱伤不死
                break;
            case ESkillType.MinMap_BoxSkillShow://小地图显示宝箱位置
                if (m_playerEvent.playerType == PlayerType.ePlayer)
                {
                    Singleton<MiniMapManager>.Instance.IsShowBox = true;
                }
                break;
        }
        // ModiHP adds max HP through m_hpCtrl for any type, separately from the AddMaxHp cases. A
        // skill with both value1 and ModiHP set therefore adds both.
        if (m_currentSkillList[changeIndex].ModiHP != 0)
        {
            m_hpCtrl.addMaxHP(m_currentSkillList[changeIndex].ModiHP);
        }

        m_playerEvent.babyAutoShoot();

        // Rebuilds every derived stat from the base values the switch just changed. Without it,
        // base increments and the new skill's Modi factors would not reach the live stats until
        // the next rebuild.
        updateBaseAttributes();
        m_playerEvent.updateRealDistance();
        m_playerEvent.updateArrowTypeThroughWall();
        m_arrowEvent.updateArrow();
        // Multiplied, so arrowScale compounds across skills: two skills with arrowScale 1.2 give
        // 1.44 times the starting value.
        m_playerEvent.arrowScale *= m_currentSkillList[changeIndex].arrowScale;

        // Every copy of the Lua remove id leaves the permanent pool, then ids masked by any owned
        // skill are removed. resetSkill refills the show pool from the reduced list so the next
        // offers reflect both removals.
        while (m_currentSkill.Contains(remIndex))
        {
            m_currentSkill.Remove(remIndex);
        }
        removeMaskSkills();
        resetSkill();

        RefreshEffectBulletSkillID();
    }

    public void UpdateBodyNail()
    {
        // Nails from an earlier call are destroyed before eight new ones are placed.
        if (nails.Count > 0)
        {
            foreach (var item in nails)
            {
                GameObject.Destroy(item);
            }
        }
        float playerCurrentScale = m_playerEvent.playerCurrentScale;
        // Eight offsets at 45-degree steps, with radius 0.6 times the player scale; diagonals use
        // 0.7 per axis, about 0.99 of the radius. At scale 1.5, each nail sits 0.9 out and, after
        // the offset below, 0.3 below the baby transform's origin.
        Vector3[] dirs = new Vector3[8]{
            new Vector3(0,0,1)*0.6f*playerCurrentScale,
            new Vector3(0.7f,0,0.7f)*0.6f*playerCurrentScale,
            new Vector3(1,0,0)*0.6f*playerCurrentScale,
            new Vector3(0.7f,0,-0.7f)*0.6f*playerCurrentScale,
            new Vector3(0,0,-1)*0.6f*playerCurrentScale,
            new Vector3(-0.7f,0,-0.7f)*0.6f*playerCurrentScale,
            new Vector3(-1,0,0)*0.6f*playerCurrentScale,
            new Vector3(-0.7f,0,0.7f)*0.6f*playerCurrentScale,
        };
        // Nails are parented under a child named baby. Find returns null if it is missing, and the
        // parenting line then throws.
        Transform baby = this.transform.Find("baby");
        for (int i = 0; i < dirs.Length; i++)
        {
            GameObject newNail = Singleton<ObjectPool>.Instance.GetObjectByName("prefab/arrow/arrow_dingzi");
            ArrowController arrowCtrl = newNail.GetComponent<ArrowController>();
            arrowCtrl.setPlayer(this.transform, false);
            newNail.transform.parent = baby.transform;
            newNail.transform.localPosition = dirs[i] + new Vector3(0, -0.3f, 0);
            newNail.transform.localRotation = Quaternion.Euler(0, 0, 0);
            newNail.transform.localScale = Vector3.one * 2.5f * playerCurrentScale;
            // Nails survive hits and walls. They start at 0 damage plus skill 123's value1 when
            // that skill is owned.
            arrowCtrl.m_destroy = false;
            arrowCtrl.m_wallDestroy = false;
            arrowCtrl.hit = 0;
            if (m_currentSkillList.ContainsKey(123))
            {
                arrowCtrl.hit += m_currentSkillList[123].value1;
            }
            arrowCtrl.setArrowType(ESkillType.Change_Radial);

            BoxCollider col = newNail.GetComponent<BoxCollider>();
            // The collider's y and z sizes are swapped, and the Rigidbody is removed so the nail
            // moves only with its parent transform.
            col.size = new Vector3(col.size.x, col.size.z, col.size.y);
            GameObject.Destroy(newNail.GetComponent<Rigidbody>());
            nails.Add(newNail);
        }
    }


    /// <summary>
    /// 判断技能是否允许上传
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private bool getCanUpLoad(ESkillType type)
    {
        // The five RandomAgain types return false and every other type returns true. The result
        // gates uploading, recording in the learn lists, and getMonsterV1's picks.
        if (type == ESkillType.Special_RandomAgain1
            || type == ESkillType.Special_RandomAgain2
            || type == ESkillType.Special_RandomAgain3
            || type == ESkillType.Special_RandomAgain4
            || type == ESkillType.Special_RandomAgain5)
        {
            //随机技能不上传
            return false;
        }
        return true;
    }

    /// <summary>
    /// 竞技场历史最大HP
    /// </summary>
    private void updateArenaMaxHP()
    {
        // Keeps separate online and offline records per arena type. It saves only when the current
        // max HP, truncated to an int, beats the stored value: with 800 stored and MaxHP 812.7,
        // 812 is saved.
        if (Singleton<GameValues>.Instance.OnNet &&
            Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)(Singleton<AgeManager>.Instance.arenaType)].maxHPonline
            < (int)m_hpCtrl.MaxHP)
        {
            Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)(Singleton<AgeManager>.Instance.arenaType)].maxHPonline = (int)m_hpCtrl.MaxHP;
            Singleton<UserDataManager>.Instance.SaveArenaData();
        }
        if (!Singleton<GameValues>.Instance.OnNet &&
            Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)(Singleton<AgeManager>.Instance.arenaType)].maxHPoffline
            < (int)m_hpCtrl.MaxHP)
        {
            Singleton<UserDataManager>.Instance.arenaData.arenaList[(int)(Singleton<AgeManager>.Instance.arenaType)].maxHPoffline = (int)m_hpCtrl.MaxHP;
            Singleton<UserDataManager>.Instance.SaveArenaData();
        }
    }

    /// <summary>
    /// 删除冲突的武器类型
    /// </summary>
    /// <param name="_type"></param>
    private void removeChange1(ESkillType _type)
    {
        // Each listed type other than _type that is owned is dropped and returned to the pool. The
        // new type itself is skipped by the equality check in removeOldAndCanRerandom.
        removeOldAndCanRerandom(_type, ESkillType.Change_BombCircle);
        removeOldAndCanRerandom(_type, ESkillType.Change_BombCross);
        removeOldAndCanRerandom(_type, ESkillType.Change_Boomerang);
        removeOldAndCanRerandom(_type, ESkillType.Change_Cross);
        removeOldAndCanRerandom(_type, ESkillType.Change_Dumbbell);
        removeOldAndCanRerandom(_type, ESkillType.Change_FireBall);
        removeOldAndCanRerandom(_type, ESkillType.Change_LaserCannon);
        removeOldAndCanRerandom(_type, ESkillType.Change_BigLascon);
        removeOldAndCanRerandom(_type, ESkillType.Change_Radial);
        removeOldAndCanRerandom(_type, ESkillType.Change_Shuriken);
        removeOldAndCanRerandom(_type, ESkillType.Change_Sickle);
        removeOldAndCanRerandom(_type, ESkillType.Special_Sniper);
        removeOldAndCanRerandom(_type, ESkillType.Change_Track);
        removeOldAndCanRerandom(_type, ESkillType.Change_Javelin);
        removeOldAndCanRerandom(_type, ESkillType.Change_Trap);
        removeOldAndCanRerandom(_type, ESkillType.Change_Crescent);
        removeOldAndCanRerandom(_type, ESkillType.Change_BlowArrow);
        removeOldAndCanRerandom(_type, ESkillType.Change_ElectricBall);
        removeOldAndCanRerandom(_type, ESkillType.Change_SnowBall);
        removeOldAndCanRerandom(_type, ESkillType.Change_FireCracker);
        removeOldAndCanRerandom(_type, ESkillType.Change_Wave);
        removeOldAndCanRerandom(_type, ESkillType.Change_Sputter);
        removeOldAndCanRerandom(_type, ESkillType.Change_BigArrow);
        removeOldAndCanRerandom(_type, ESkillType.Change_Electric);

        removeChangeMelee(_type);  //删除近战武器
    }

    private void removeChangeMelee(ESkillType _type)
    {
        //符合任何情况都取消
        if (_type != ESkillType.Melee_LightSaber)
        {
            if (m_currentSkillList.ContainsKey((int)ESkillType.Melee_LightSaber))
            {
                m_currentSkillList.Remove((int)ESkillType.Melee_LightSaber);
                m_arrowEvent.isMelee = false;
                m_arrowEvent.meleeType = ESkillType.TYPE_END;
                addToRandom(ESkillType.Melee_LightSaber);
            }
        }

        if (_type != ESkillType.Melee_Sickle)
        {
            if (m_currentSkillList.ContainsKey((int)ESkillType.Melee_Sickle))
            {
                m_currentSkillList.Remove((int)ESkillType.Melee_Sickle);
                m_arrowEvent.isMelee = false;
                m_arrowEvent.meleeType = ESkillType.TYPE_END;
                addToRandom(ESkillType.Melee_Sickle);
            }
        }

        if (_type != ESkillType.Melee_GoldenCudgel)
        {
            if (m_currentSkillList.ContainsKey((int)ESkillType.Melee_GoldenCudgel))
            {
                m_currentSkillList.Remove((int)ESkillType.Melee_GoldenCudgel);
                m_arrowEvent.isMelee = false;
                m_arrowEvent.meleeType = ESkillType.TYPE_END;
                addToRandom(ESkillType.Melee_GoldenCudgel);
            }
        }
    }
    /// <summary>
    /// 删除轨迹冲突技能
    /// </summary>
    /// <param name="_type"></param>
    private void removeChange2(ESkillType _type)
    {
        // Only these three trajectory types are ever removed when a new trajectory is learned.
        removeOldAndCanRerandom(_type, ESkillType.Trajectory_CurveSmall);
        removeOldAndCanRerandom(_type, ESkillType.Trajectory_Fold);
        removeOldAndCanRerandom(_type, ESkillType.Trajectory_Around);
    }

    private void removeOldAndCanRerandom(ESkillType _type, ESkillType _remove)
    {
        // Nothing happens if _remove is the new type or is not owned. Removing the entry does not
        // undo one-time effects from switchSkillType's switch; only its Modi factors stop counting
        // at the next updateBaseAttributes.
        if (_type != _remove)
        {
            if (m_currentSkillList.ContainsKey((int)_remove))
            {
                m_currentSkillList.Remove((int)_remove);
                //将武器重新加回随机列表
                addToRandom(_remove);
            }
        }
    }

    private void addToRandom(ESkillType _remove)
    {
        // The id goes back into m_currentSkill once per occurrence in skillRandomMix's weight
        // list, which restores its original weight. An id absent from that list is not added.
        // skillRandomMix must already be chosen.
        int[] temp = Singleton<SkillManager>.Instance.m_skillWeight[skillRandomMix].ToArray();
        for (int i = 0; i < temp.Length; i++)
        {
            if (temp[i] == (int)_remove)
            {
                m_currentSkill.Add((int)_remove);
            }
        }
    }

    /// <summary>
    /// 隐藏技能 玩家拥有技能隐藏随机
    /// </summary>
    private void removeMaskSkills()
    {
        // Each owned skill's mask list is applied against m_currentSkill, using the template type
        // rather than the dictionary key.
        foreach (var item in m_currentSkillList)
        {
            removeMaskSkillByIndex((int)item.Value.type);

        }
    }

    private void removeMaskSkillByIndex(int index)
    {
        // Types without a mask entry are ignored. For the others, every copy of each masked id
        // leaves m_currentSkill.
        if (!Singleton<SkillManager>.Instance.m_SkillMask.ContainsKey(index))
        {
            return;
        }
        List<int> temp = Singleton<SkillManager>.Instance.m_SkillMask[index];
        foreach (int value in temp)
        {
            while (m_currentSkill.Contains(value))
            {
                m_currentSkill.Remove(value);
            }
        }
    }

    /// <summary>
    /// 随机九个技能
    /// </summary>
    public void random9()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("随机技能random9");
        // Starts a fresh round. The show pool is refilled from m_currentSkill and all nine slots
        // are cleared, so every slot is drawn below.
        m_ran9Index = 0;
        ResetCurrentSkillShow();
        sb.append("重置可学习技能" + m_currentSkill.Count);
        for (int j = 0; j < m_currentSkill.Count; j++)
        {
            sb.append("第" + j + "个是" + m_currentSkill[j]);
        }

        resetRan9();
        List<int> myList = new List<int>();
        for (int i = 0; i < m_ran9.Length; i++)
        {
            if (m_ran9[i] == -1)
            {
                // Slot 8 avoids a third weapon. When slots 2 and 5 both hold weapons, it redraws
                // from the show pool until it finds a non-weapon id that exists in m_SkillList.
                // This path does not remove the pick from the pool.
                if (i == 8 && isWeapon(m_ran9[2]) && isWeapon(m_ran9[5]))
                {
                    int n = Random.Range(0, m_currentSkillShow.Count);
                    int skillIndex = m_currentSkillShow[n];
                    while (isWeapon(skillIndex) || !Singleton<SkillManager>.Instance.m_SkillList.ContainsKey(skillIndex))
                    {
                        n = Random.Range(0, m_currentSkillShow.Count);
                        skillIndex = m_currentSkillShow[n];
                    }
                    m_ran9[i] = skillIndex;
                }
                else
                {
                    // getRandomV1 removes each successful pick and its temp-mask ids from the show
                    // pool, so ids filled this way do not repeat within the round.
                    m_ran9[i] = getRandomV1();

                    if (i == 2 || i == 5) // 两个武器
                    {
                        if (isWeapon(m_ran9[i]))
                        {//是武器
                            // A weapon drawn for slot 2 or 5 is redrawn when Random.Range(0, 10)
                            // gives 0, 3, 6 or 9, four values in ten, so 40% of the time. The
                            // redraw may be a weapon again, and the first pick stays out of the
                            // pool.
                            int ran = Random.Range(0, 10);
                            if (ran % 3 == 0)  // 三分之一
                            {
                                m_ran9[i] = getRandomV1();
                            }
                            else
                            {
                                // 保留
                            }
                        }
                    }
                }

                // Only slots 2, 5 and 8 are reported, only for the local player, and before the
                // guide override below, so the reports carry the random picks.
                if (m_playerEvent.playerType == PlayerType.ePlayer)
                {
                    if ((i == 2 || i == 5 || i == 8))
                    {
                        InfocUtils.reportSkillOp(m_ran9[i], 1);
                    }
                }
            }
        }
        // During the third and fourth guide steps, guide levels 1 to 5 replace slots 2, 5 and 8
        // with fixed ids. Other guide levels keep the random picks.
        if (Singleton<GuideManager>.Instance.guideStep == eGuideStep.StepThird || Singleton<GuideManager>.Instance.guideStep == eGuideStep.StepFourth)
        {
            //新手引导技能
            if (Singleton<LevelManager>.Instance.guideCurrentLevel == 1)
            {
                m_ran9[2] = 33;
                m_ran9[5] = 28;
                m_ran9[8] = 71;//幸运的你
            }
            else if (Singleton<LevelManager>.Instance.guideCurrentLevel == 2)
            {
                m_ran9[2] = 1;
                m_ran9[5] = 6;
                m_ran9[8] = 2;
            }
            else if (Singleton<LevelManager>.Instance.guideCurrentLevel == 3)
            {
                m_ran9[2] = 40;
                m_ran9[5] = 23;
                m_ran9[8] = 17;
            }
            else if (Singleton<LevelManager>.Instance.guideCurrentLevel == 4)
            {
                m_ran9[2] = 99;
                m_ran9[5] = 13;
                m_ran9[8] = 98;
            }
            else if (Singleton<LevelManager>.Instance.guideCurrentLevel == 5) 
            {
                m_ran9[2] = 3;
                m_ran9[5] = 103;
                m_ran9[8] = 113;
            }
        }
        // With the test flag set, slots 8 and 5 are forced after all other logic, overriding even
        // the guide ids.
        if (GzDebug.TEST_UP_LEVEL_USE_SKILL)
        {
            Debug.LogError("测试中 升级中一定有某一个技能");
            m_ran9[8] = 13;
            m_ran9[5] = 187;
        }
    }

    /// <summary>
    /// 升级过程中，重置玩家技能列表
    /// </summary>
    public void resetSkill()
    {
        // initCurrentList acts only the first time, so after setup this just refills the show pool
        // from m_currentSkill.
        initCurrentList();
        ResetCurrentSkillShow();
    }

    private void resetRan9()
    {
        // Sets all nine slots to -1, the empty marker that random9, setIndexInRan9 and getRandomV2
        // rely on.
        for (int i = 0; i < m_ran9.Length; i++)
        {
            m_ran9[i] = -1;
        }
    }

    public int getRandomV1()
    {
        // Uniform over pool entries, so weight comes from duplicates: an id filling 3 of 10
        // entries is picked 30% of the time. Every copy is then removed, plus its temp-mask ids,
        // so it cannot recur until ResetCurrentSkillShow. On an empty pool, Random.Range(0, 0)
        // gives 0, the indexer throws, the exception is logged and 0 is returned.
        int index = 0;
        int ret = 0;
        try
        {
            index = Random.Range(0, m_currentSkillShow.Count);
            ret = m_currentSkillShow[index];
            while (m_currentSkillShow.Contains(ret))
            {
                m_currentSkillShow.Remove(ret);
            }
            //隐藏技能还有取不到的时候
            removeTempMask(ret);
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }

        return ret;
    }

    private int getRandomV2()
    {
        // Redraws uniformly from m_unsualList until the id is in none of the nine m_ran9 slots.
        // The AI callers clear m_ran9 only after this returns, so it avoids whatever random9 or an
        // earlier call left there.
        int num = Random.Range(0, m_unsualList.Count);
        bool isRandomAgain = true;
        while (isRandomAgain)
        {
            isRandomAgain = false;
            for (int i = 0; i < 9; i++)
            {
                if (m_ran9[i] == m_unsualList[num])
                {
                    isRandomAgain = true;
                }
            }
            if (isRandomAgain)
            {
                num = Random.Range(0, m_unsualList.Count);
            }
        }
        return m_unsualList[num];
    }

    public int getRandomV3()
    {
        // Uniform pick with no check against m_ran9 and no removal.
        int num = Random.Range(0, m_bestList.Count);
        return m_bestList[num];
    }

    private bool tryGetRandomV1IsWeapon()
    {
        // Peeks at a random show-pool entry without removing it.
        int index = Random.Range(0, m_currentSkillShow.Count) % m_currentSkillShow.Count;
        int skillID = m_currentSkillShow[index];
        if (isWeapon(skillID))
        {
            return true;
        }
        return false;
    }

    private bool isWeapon(int t)
    {
        // Defines what random9 counts as a weapon for slots 2, 5 and 8. The set includes types
        // such as ChangeTop_gift and Barrage_Gatlin that removeChange1 does not remove.
        bool isW = false;
        ESkillType type = ((ESkillType)t);
        switch (type)
        {
            case ESkillType.Change_FireBall:
            case ESkillType.Change_Sickle:
            case ESkillType.Change_Shuriken:
            case ESkillType.Change_Wave:
            case ESkillType.Change_Dumbbell:
            case ESkillType.Change_BombCircle:
            case ESkillType.ChangeTop_gift://头顶上的武器
            case ESkillType.Change_BombCross:
            case ESkillType.Change_RotateBall:
            case ESkillType.Change_LaserCannon: //激光
            case ESkillType.Change_BigArrow: //折线箭
            case ESkillType.Change_Track: //追踪
            case ESkillType.Change_Sputter: //喷射
            case ESkillType.Change_Radial: //放射
            case ESkillType.Change_Boomerang: //回旋
            case ESkillType.Change_BlowArrow://吹箭
            case ESkillType.Change_ElectricBall://电球
            case ESkillType.Melee_GoldenCudgel: //金箍棒
            case ESkillType.Change_SnowBall://雪球
            case ESkillType.Change_FireCracker://鞭炮
            case ESkillType.Change_Cross: //十字
            case ESkillType.Melee_Fire: //炎球
            case ESkillType.Melee_LightSaber: //光刃
            case ESkillType.Melee_Sickle: //镰刀
            case ESkillType.Change_KiBlast:
            case ESkillType.Change_Thunder:
            case ESkillType.Change_Javelin: //标枪
            case ESkillType.Change_Trap://地雷
            case ESkillType.Change_Crescent://新月
            case ESkillType.Barrage_Gatlin:     //自动放箭
            case ESkillType.Change_BigLascon:
            case ESkillType.Change_Electric:
                {
                    isW = true;
                }
                break;
        }
        return isW;
    }

    private bool setIndexInRan9(int _skillIndex)
    {
        UnityEngine.Debug.LogError(GzDebug.GetLogError("随机技能setIndexInRan9"));
        // Starts at a random slot and walks forward with wrap-around to the first -1: a start of 7
        // with slots 7 and 8 full lands in slot 0. After 10 steps without a free slot it returns
        // false and writes nothing.
        int i = Random.Range(0, m_ran9.Length);
        int count = 0;
        while (m_ran9[i] != -1)
        {
            i++;
            i %= m_ran9.Length;
            count++;
            if (count >= 10)
            {
                Debugger.Log("没有能放置的位置了!!!!!!!!!!!!!");
                return false;
            }
        }
        m_ran9[i] = _skillIndex;
        return true;
    }

    /// <summary>
    /// 取随机值
    /// </summary>
    /// <param name="_index"></param>
    /// <returns></returns>
    public int random(int _index)
    {
        // Returns -1 for a slot that random9 has not filled or that an AI draw has cleared.
        int ret = m_ran9[_index];
        return ret;
    }
    /// <summary>
    /// AI随机
    /// </summary>
    /// <returns></returns>
    public int getRandomAISkillLow()
    {
        // One roll in [0, 1] picks the pool. Below 0.2, with unusualCount under 5, it uses the
        // unusual list. Strictly between 0.3 and 0.4, with level above 4 and bestCount under 1, it
        // uses the best list. Otherwise it uses getRandomV1, so a roll of 0.25, or a band whose
        // gate fails, falls through to V1. The slots are cleared afterwards.
        int ret = 0;
        float num = Random.Range(0f, 1f);
        if (num < 0.2f && unusualCount < UnusualMaxCount)
        {
            ret = getRandomV2();
        }
        else if (num > 0.3f && num < 0.4f && level > 4 && bestCount < BestMaxCount)
        {
            ret = getRandomV3();
        }
        else
        {
            ret = getRandomV1();
        }
        resetRan9();
        return ret;
    }

    public int getRandomAISkillHeigh()
    {
        int ret = 0;
        float num = Random.Range(0f, 1f);
        // Same as the low version, but the unusual band widens to below 0.3. A roll of exactly 0.3
        // belongs to neither band and goes to getRandomV1.
        if (num < 0.3f && unusualCount < UnusualMaxCount)
        {
            ret = getRandomV2();
        }
        else if (num > 0.3f && num < 0.4f && level > 4 && bestCount < BestMaxCount)
        {
            ret = getRandomV3();
        }
        else
        {
            ret = getRandomV1();
        }
        resetRan9();

        return ret;
    }

    public int getRandomAISkill()
    {
        int ret = 0;
        // Draws from the show pool with removal, with no unusual or best bands and no clearing of
        // slots.
        ret = getRandomV1();
        return ret;
    }

    public int getMonsterV2()
    {
        // Uniform pick from m_unsualList with no slot check.
        int random = Random.Range(0, m_unsualList.Count);
        return m_unsualList[random];
    }

    public int getMonsterV1()
    {
        // Draws from the full m_currentSkill pool without removing anything, so the same id can
        // come back. RandomAgain types are redrawn.
        int random = Random.Range(0, m_currentSkill.Count);
        while (!getCanUpLoad((ESkillType)m_currentSkill[random]))
        {
            random = Random.Range(0, m_currentSkill.Count);
        }
        return m_currentSkill[random];
    }

    /// <summary>
    /// 随机混搭
    /// </summary>
    /// <returns></returns>
    private int randomMix()
    {
        List<int> list = new List<int>();
        // Loads the weight table from AgeManager's path if it is empty, then returns one of its
        // keys uniformly, or 1 when the table has no keys.
        if (Singleton<SkillManager>.Instance.m_skillWeight.Count == 0)
        {
            Singleton<SkillManager>.Instance.m_skillWeight = LoadSkill.getSkillWeight(Singleton<AgeManager>.Instance.getSkillWeightPath());
        }
        foreach (var item in Singleton<SkillManager>.Instance.m_skillWeight)
        {
            list.Add(item.Key);

        }
        if (list.Count == 0)
        {
            return 1;
        }

        int random = Random.Range(0, list.Count) % list.Count;
        if (!Singleton<SkillManager>.Instance.m_skillWeight.ContainsKey(list[random]))
        {
            Singleton<SkillManager>.Instance.m_skillWeight = LoadSkill.getSkillWeight(Singleton<AgeManager>.Instance.getSkillWeightPath());
        }
        return list[random];
    }

    /// <summary>
    /// 将所有基础属性添加给玩家
    /// </summary>
    public void updateBaseAttributes()
    {
        if (m_playerEvent == null)
        {
            m_playerEvent = GetComponent<PlayerEvent>();
        }
        // Every live stat is rebuilt from its base value, so repeated calls do not compound.
        // hitted starts from PlayerEvent.hittedInit and repel from 1.
        m_playerEvent.hit = m_playerEvent.baseHit;
        m_playerEvent.distance = m_playerEvent.baseDistance;
        m_playerEvent.defence = m_playerEvent.baseDefence;
        m_playerEvent.hitInter = m_playerEvent.baseHitInter;
        m_playerEvent.hitSpeed = m_playerEvent.baseHitSpeed;
        m_playerEvent.hitted = PlayerEvent.hittedInit;
        m_playerEvent.repel = 1;

        if (Singleton<AgeManager>.Instance.arenaType == EArenaType.eHot)
        {
            // In the hot arena, hitted is scaled by 0.65 before any skill factor: a hittedInit of
            // 1.0 becomes 0.65.
            m_playerEvent.hitted *= 0.65f;
        }
        m_arrowEvent.updateTime = m_arrowEvent.updateTimeInit;

        m_playerEvent.updateSpeed();

        // Modi factors multiply across all owned skills. hitInter and updateTime are divided
        // instead, so ModiHitInter 1.25 on two skills turns an interval of 1.0 into 0.64.
        foreach (var item in m_currentSkillList)
        {
            m_playerEvent.hit *= item.Value.ModiHit;
            m_playerEvent.distance *= item.Value.ModiDistance;
            m_playerEvent.defence *= item.Value.ModiDefence;
            m_playerEvent.hitInter /= item.Value.ModiHitInter;
            m_arrowEvent.updateTime /= item.Value.ModiHitInter;
            m_playerEvent.hitSpeed *= item.Value.ModiArrowSpeed;
            if(GzDebug.TEST_NEW_HERO_LOGIC_1220)
            {
                //活法穿越艾比时，自己的速度佔穿过墙的buff
                if (item.Value.type == ESkillType.Special_ThroughSlow)
                {
                    // With the test flag set, skins 22 and 122 skip Special_ThroughSlow's speed
                    // factor, while every other skill's factor still applies.
                    if (m_playerEvent.skinId == 22 || m_playerEvent.skinId == 122)
                    {
                    }
                    else
                    {
                        m_playerEvent.moveSpeed *= item.Value.ModiSpeed;
                    }
                }
                else
                {
                    m_playerEvent.moveSpeed *= item.Value.ModiSpeed;
                }
            }
            else
            {
                m_playerEvent.moveSpeed *= item.Value.ModiSpeed;
            }
            // Crescent or Trap sets repel to 0. Because later factors only multiply, owning either
            // keeps repel at 0 whatever the iteration order.
            if (item.Value.type == ESkillType.Change_Crescent || item.Value.type == ESkillType.Change_Trap)
            {
                m_playerEvent.repel = 0;
            }
            else
            {
                m_playerEvent.repel *= item.Value.repel;
            }
        }

        // The Coward bonus uses HP at the time of this call: at or below value1, hit is multiplied
        // by value3 and move speed by value2. Each variant is checked separately, so owning both
        // applies both.
        if (m_playerEvent.isCoward == true)
        {
            if (m_currentSkillList.ContainsKey((int)(ESkillType.Special_Coward)) &&
                m_hpCtrl.getHP() <= m_currentSkillList[(int)(ESkillType.Special_Coward)].value1)
            {
                m_playerEvent.hit *= m_currentSkillList[(int)(ESkillType.Special_Coward)].value3;
                m_playerEvent.moveSpeed *= m_currentSkillList[(int)(ESkillType.Special_Coward)].value2;
            }
            if (m_currentSkillList.ContainsKey((int)(ESkillType.New_Special_Coward)) &&
                m_hpCtrl.getHP() <= m_currentSkillList[(int)(ESkillType.New_Special_Coward)].value1)
            {
                m_playerEvent.hit *= m_currentSkillList[(int)(ESkillType.New_Special_Coward)].value3;
                m_playerEvent.moveSpeed *= m_currentSkillList[(int)(ESkillType.New_Special_Coward)].value2;
            }
        }
        // Each of these owned skills multiplies hitted again by its value1, after the per-skill
        // loop.
        if (m_currentSkillList.ContainsKey((int)(ESkillType.Special_NoBurden)))
        {
            m_playerEvent.hitted *= m_currentSkillList[(int)(ESkillType.Special_NoBurden)].value1;
        }
        if (m_currentSkillList.ContainsKey((int)(ESkillType.Special_Unfetter)))
        {
            m_playerEvent.hitted *= m_currentSkillList[(int)(ESkillType.Special_Unfetter)].value1;
        }
        if (m_currentSkillList.ContainsKey((int)(ESkillType.Special_NoScratches)))
        {
            m_playerEvent.hitted *= m_currentSkillList[(int)(ESkillType.Special_NoScratches)].value1;
        }
        if (m_currentSkillList.ContainsKey((int)(ESkillType.Special_NoBurden_31)))
        {
            m_playerEvent.hitted *= m_currentSkillList[(int)(ESkillType.Special_NoBurden_31)].value1;
        }

        // Move speed is capped at 7.5 after all factors, and the local player's joystick speed
        // follows the capped value.
        if (m_playerEvent.moveSpeed > 7.5f)
        {
            m_playerEvent.moveSpeed = 7.5f;
        }
        if (m_playerEvent.playerType == PlayerType.ePlayer)
        {
            Singleton<GameValues>.Instance.moveJoy.GetComponent<EasyJoystick>().speed = Vector2.one * m_playerEvent.moveSpeed;
        }
    }

    private bool isTrue(int key)
    {
        ESkillType mtype = (ESkillType)key;

        // Returns true for the listed ranged weapon types, Special_Sniper and
        // Change_MonsterFireBall included, and false for everything else.
        switch (mtype)
        {
            case ESkillType.Change_RotateBall:
            case ESkillType.Change_LaserCannon:
            case ESkillType.Change_BigArrow:
            case ESkillType.Change_Track:
            case ESkillType.Change_Sputter:
            case ESkillType.Change_Radial:
            case ESkillType.Special_Sniper:
            case ESkillType.Change_Boomerang:
            case ESkillType.Change_BlowArrow://吹箭
            case ESkillType.Change_ElectricBall://电球
            case ESkillType.Change_SnowBall://雪球
            case ESkillType.Change_FireCracker://鞭炮
            case ESkillType.Change_FireBall:
            case ESkillType.Change_Sickle:
            case ESkillType.Change_Shuriken:
            case ESkillType.Change_Wave:
            case ESkillType.Change_Dumbbell:
            case ESkillType.Change_BombCircle:
            case ESkillType.Change_BombCross:
            case ESkillType.Change_Trap://地雷
            case ESkillType.Change_Crescent://新月
            case ESkillType.Change_Javelin:
            case ESkillType.Change_MonsterFireBall:
                {
                    return true;
                }
        }
        return false;
    }


    //初始化随机到本局信息中
    private void initCurrentList()
    {
        // Runs once. The first call picks the weight entry and appends all its ids, duplicates
        // kept, to m_currentSkill; later calls return because skillRandomMix is set. The pool is
        // never cleared here, so resetting skillRandomMix to -1 would append a second copy.
        if (skillRandomMix == -1)
        {
            skillRandomMix = randomMix();
            if (Singleton<SkillManager>.Instance.m_skillWeight.Count == 0)
            {
                Singleton<SkillManager>.Instance.m_skillWeight = LoadSkill.getSkillWeight(Singleton<AgeManager>.Instance.getSkillWeightPath());
            }
            foreach (var item in Singleton<SkillManager>.Instance.m_skillWeight[skillRandomMix])
            {
                m_currentSkill.Add(item);
            }
        }
    }

    private void removeTempMask(int index)
    {
        // Removes the drawn id's linked ids from the show pool only. They return at the next
        // ResetCurrentSkillShow, unlike removeMaskSkillByIndex, which edits m_currentSkill.
        if (Singleton<SkillManager>.Instance.m_tempMaskList.ContainsKey(index))
        {
            List<int> temp = Singleton<SkillManager>.Instance.m_tempMaskList[index];
            for (int i = 0; i < temp.Count; i++)
            {
                int key = temp[i];
                while (m_currentSkillShow.Contains(key))
                {
                    m_currentSkillShow.Remove(key);
                }
            }
        }
    }

    public void ResetCurrentSkillShow()
    {
        // Clears the pool, then copies m_currentSkill entry by entry with duplicates included, so
        // draw weights match the permanent pool.
        m_currentSkillShow.Clear();
        for (int i = 0; i < m_currentSkill.Count; i++)
        {
            m_currentSkillShow.Add(m_currentSkill[i]);
        }
    }

    #endregion
}
