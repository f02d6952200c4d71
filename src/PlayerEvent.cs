using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色: a hero's fighting values and states. Skills (SkillController) raise the base values and
/// flags; SkillController.updateBaseAttributes rebuilds the current values from the base ones.
/// </summary>
public class PlayerEvent : MonoBehaviour
{
    public static float BaseMoveSpeed = 5f;     //基础移动速度
    public static float hittedInit = 1f;        //受伤倍数

    public PlayerType playerType = PlayerType.ePlayer;
    public long eid;                            //entityId
    public int skinId;
    public bool isMonster;                      //野怪
    public bool isRelieve;                      //复活的
    public SkinItemConfig m_skinConfig;

    public HPController m_hpController;
    public BodyController m_bodyctrl;

    // 基础属性
    public float baseHit = 10f;
    public float baseDistance = 6f;
    public float baseDefence = 0f;
    public float baseHitInter = 1f;
    public float baseHitSpeed = 10f;
    public float moveSpeedBase = BaseMoveSpeed;

    // 当前属性
    public float hit;
    public float distance;
    public float realDistance;
    public float defence;
    public float hitInter;
    public float hitSpeed;
    public float hitted = hittedInit;
    public float moveSpeed = BaseMoveSpeed;
    public float repel = 1f;
    public float arrowScale = 1f;
    public float playerCurrentScale = 1f;

    // 技能效果
    public int EffetBulletSkillID;
    public ESkillType arrowType = ESkillType.TYPE_END;
    public ESkillType arrowTopType = ESkillType.TYPE_END;
    public bool arrowThroughWall;
    public bool arrowPassWall;
    public int reboundCount;
    public bool staticMiss;
    public float replyHP;
    public float replyExp;
    public float critRate;
    public float chanllengeRatio;
    public float vampireRatio;
    public float reboundHitRatio;
    public float killAddHP;
    public bool leveluphpmax;
    public bool nail;
    public bool isCoward;
    public bool throughWall;        //穿过减速墙
    public bool throughBlankG;      //穿过最里面的减速墙
    public int shieldCount;
    public int shurikenCount;
    public GameObject staticdun;    //静止盾特效
    public Dictionary<ESkillType, float> m_decList = new Dictionary<ESkillType, float>();   //减伤

    public bool isShow = true;
    public bool isInGrass;
    private GameConfigs.GameOverType m_gameOverType = GameConfigs.GameOverType.GameOver;

    void Awake()
    {
        m_hpController = GetComponent<HPController>();
        if (m_hpController == null)
        {
            m_hpController = gameObject.AddComponent<HPController>();
        }
        m_bodyctrl = GetComponentInChildren<BodyController>();
        if (m_bodyctrl == null)
        {
            m_bodyctrl = gameObject.AddComponent<BodyController>();
        }
        if (m_bodyctrl.EffectMask == null)
        {
            m_bodyctrl.EffectMask = m_bodyctrl.gameObject;
        }
        hit = baseHit;
        distance = baseDistance;
        defence = baseDefence;
        hitInter = baseHitInter;
        hitSpeed = baseHitSpeed;
        updateRealDistance();
    }

    void Start()
    {
        // The hero's skills are set up once its parts exist.
        SkillController skillController = GetComponent<SkillController>();
        if (skillController != null)
        {
            skillController.check();
        }
    }

    public bool IsSelf()
    {
        return playerType == PlayerType.ePlayer;
    }

    public bool IsInGrass()
    {
        return isInGrass;
    }

    /// <summary>
    /// 显示/隐藏 a node's renderers (no renderers in this build).
    /// </summary>
    public void SetRenderEnabled(Transform node, bool enabled)
    {
    }

    public void show(bool visible)
    {
        isShow = visible;
    }

    /// <summary>
    /// 皮肤数据: the config of the skin this hero wears.
    /// </summary>
    public void initSkinData()
    {
        m_skinConfig = LoadSkill.getSkinItemConfigOfKey(skinId);
    }

    public string getTitle()
    {
        if (m_skinConfig == null)
        {
            initSkinData();
        }
        return m_skinConfig != null ? m_skinConfig.name : string.Empty;
    }

    public void setPlayerScale(float scale)
    {
        playerCurrentScale = scale;
        transform.localScale = Vector3.one * scale;
        updateRealDistance();
    }

    public void changeArrow(ESkillType type)
    {
        arrowType = type;
    }

    /// <summary>
    /// 动画跟随武器 (no animation in this build).
    /// </summary>
    public void checkAnimation()
    {
    }

    public void setThroughWall()
    {
        throughWall = true;
    }

    public void setThroughBlankG()
    {
        throughBlankG = true;
    }

    public void getShield(int index)
    {
        shieldCount++;
    }

    public void getShuriken(int index)
    {
        shurikenCount++;
    }

    /// <summary>
    /// 召唤宝宝: a pet that follows under the "baby" node and shoots its skill.
    /// </summary>
    public void createBaby(ESkillType type)
    {
        Transform babyRoot = transform.Find("baby");
        GameObject baby = new GameObject("baby_" + (int)type);
        baby.transform.parent = babyRoot != null ? babyRoot : transform;
        ArrowController arrowCtrl = baby.AddComponent<ArrowController>();
        arrowCtrl.setPlayer(transform, true);
        arrowCtrl.setArrowType(type);
        Singleton<BabyManager>.Instance.m_babyList.Add(baby);
    }

    /// <summary>
    /// 宝宝自动射击: called after each learned skill. No hit of a pet is worked out in this build (the fight rule counts
    /// the heroes alone), so there is nothing to start here.
    /// </summary>
    public void babyAutoShoot()
    {
    }

    public void updateRealDistance()
    {
        realDistance = distance * playerCurrentScale;
    }

    public void updateArrowTypeThroughWall()
    {
        arrowPassWall = arrowThroughWall;
    }

    public void updateSpeed()
    {
        moveSpeed = moveSpeedBase;
    }

    public void setGameOverType(GameConfigs.GameOverType type)
    {
        m_gameOverType = type;
    }

    /// <summary>
    /// 倒地: the player's run ends with the game-over type set before; offline its score is the final score.
    /// </summary>
    public void playFellGround()
    {
        if (playerType == PlayerType.ePlayer)
        {
            if (!Singleton<GameValues>.Instance.OnNet)
            {
                Singleton<UserDataManager>.Instance.setFinalScore(Singleton<LevelManager>.Instance.totalCount * Singleton<AgeManager>.Instance.getArenaTimes());
            }
            GameConfigs.GameOver(m_gameOverType);
        }
    }
}
