using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AI管理: the computer heroes of an offline match, under GameValues.AIObjects. They walk the map and fight
/// under the same plain rule as the server's rooms: each tick, every living hero (each its own side) hits the
/// nearest other hero within its reach (PlayerEvent.realDistance) by its hit; a hero at 0 HP is dead, its last
/// hitter gets the kill and the kill's experience. A dead bot's seat takes a new one; the player's death opens
/// the revive panel.
/// </summary>
public class AIManager : Singleton<AIManager>
{
    public const int AI_COUNT = 4;          //单机AI数
    public const float FIGHT_TICK = 1f;     //每次攻击间隔(秒)
    public const float KILL_EXP = 10f;      //击杀经验
    public const float AI_SPEED_RATIO = 0.5f;   //AI比玩家走得慢
    public const float SPAWN_DISTANCE = 8f;     //AI出生点离玩家的距离

    public List<GameObject> m_AIList = new List<GameObject>();
    private Dictionary<GameObject, GameObject> m_lastHitter = new Dictionary<GameObject, GameObject>();
    private Dictionary<GameObject, Vector3> m_targets = new Dictionary<GameObject, Vector3>();
    private float m_tickTime;
    private long m_nextId;

    /// <summary>
    /// 创建AI for a new offline match.
    /// </summary>
    public void createAIs()
    {
        clear();
        for (int i = 0; i < AI_COUNT; i++)
        {
            createAI();
        }
    }

    public void clear()
    {
        foreach (GameObject ai in m_AIList)
        {
            if (ai != null)
            {
                Destroy(ai);
            }
        }
        m_AIList.Clear();
        m_lastHitter.Clear();
        m_targets.Clear();
        m_tickTime = 0f;
    }

    private void createAI()
    {
        GameObject go = new GameObject(Singleton<GameValues>.Instance.getRandomName());
        go.transform.parent = Singleton<GameValues>.Instance.AIObjects.transform;
        go.transform.position = spawnPoint();
        go.AddComponent<HPController>();
        PlayerEvent playerEvent = go.AddComponent<PlayerEvent>();
        playerEvent.playerType = PlayerType.eEnemy;
        playerEvent.eid = ++m_nextId;
        m_AIList.Add(go);
    }

    // a free cell's centre (the cell is not kept: food may still go there)
    private Vector3 randomPoint()
    {
        Vector2 cell = new Vector2();
        Vector2 pos = Singleton<TileMapManager>.Instance.randomXY(ref cell);
        Singleton<TileMapManager>.Instance.removeXY(pos.x, pos.y);
        return new Vector3(pos.x, 1f, pos.y);
    }

    // a bot comes in out of the player's reach
    private Vector3 spawnPoint()
    {
        GameObject player = Singleton<GameValues>.Instance.player;
        Vector3 pos = randomPoint();
        while (player != null && (pos - player.transform.position).magnitude <= SPAWN_DISTANCE)
        {
            pos = randomPoint();
        }
        return pos;
    }

    void Update()
    {
        // 结算时 GameValues.reset 清掉了 AIObjects 下的英雄
        m_AIList.RemoveAll(ai => ai == null);
        if (Singleton<GameValues>.Instance.OnNet || !Singleton<TempNetData>.Instance.isInGame || m_AIList.Count == 0)
        {
            return;
        }
        // 走向随机目标
        foreach (GameObject ai in m_AIList)
        {
            Vector3 target;
            if (!m_targets.TryGetValue(ai, out target) || (target - ai.transform.position).magnitude < 0.5f)
            {
                target = randomPoint();
                m_targets[ai] = target;
            }
            float step = ai.GetComponent<PlayerEvent>().moveSpeed * AI_SPEED_RATIO * Time.deltaTime;
            Vector3 way = target - ai.transform.position;
            ai.transform.position = way.magnitude <= step ? target : ai.transform.position + way * (step / way.magnitude);
        }
        m_tickTime += Time.deltaTime;
        if (m_tickTime >= FIGHT_TICK)
        {
            m_tickTime -= FIGHT_TICK;
            fight();
        }
    }

    private void fight()
    {
        List<GameObject> heroes = new List<GameObject>(m_AIList);
        GameObject player = Singleton<GameValues>.Instance.player;
        if (player != null)
        {
            heroes.Add(player);
        }
        foreach (GameObject a in heroes)
        {
            // 每个英雄各是一方: 打射程内最近的一个
            PlayerEvent attacker = a.GetComponent<PlayerEvent>();
            GameObject b = null;
            float nearest = attacker.realDistance;
            foreach (GameObject other in heroes)
            {
                float distance = (other.transform.position - a.transform.position).magnitude;
                if (other != a && distance <= nearest)
                {
                    b = other;
                    nearest = distance;
                }
            }
            if (b == null)
            {
                continue;
            }
            PlayerEvent target = b.GetComponent<PlayerEvent>();
            HPController hp = target.m_hpController;
            hp.setHP(hp.getHP() - attacker.hit * target.hitted, hp.MaxHP);
            m_lastHitter[b] = a;
        }
        foreach (GameObject b in heroes)
        {
            if (b.GetComponent<HPController>().getHP() > 0f)
            {
                continue;
            }
            GameObject killer;
            if (m_lastHitter.TryGetValue(b, out killer) && killer == player && b != player)
            {
                Singleton<GameValues>.Instance.m_skillController.killNumber++;
                Singleton<TempNetData>.Instance.myKill++;
                Singleton<LevelManager>.Instance.addExp(KILL_EXP);
            }
            m_lastHitter.Remove(b);
            if (b == player)
            {
                playerDead();
            }
            else
            {
                m_AIList.Remove(b);
                m_targets.Remove(b);
                Destroy(b);
                createAI();
            }
        }
    }

    /// <summary>
    /// 单机玩家死亡: keeps what a revive gives back (UIRelivePanel.gotoRelive), removes the hero and opens the
    /// revive panel.
    /// </summary>
    private void playerDead()
    {
        GameValues values = Singleton<GameValues>.Instance;
        TempNetData data = Singleton<TempNetData>.Instance;
        data.m_offLinePlayerPos = values.player.transform.position;
        data.m_listLearnedSkills.Clear();
        foreach (ESkillType skill in values.m_skillController.m_learnSkillList)
        {
            data.m_listLearnedSkills.Add((int)skill);
        }
        data.m_nOffLineScore = values.m_skillController.totalCount;
        data.m_fPlayerScale = values.m_playerEvent.playerCurrentScale;
        Singleton<SkillManager>.Instance.SkillObject.SetActive(false);
        Singleton<EnemyManager>.Instance.isShowingMachine = false;
        Destroy(values.player);
        values.player = null;
        values.m_playerEvent = null;
        values.m_skillController = null;
        UIManager.CreateUI(data.battleReviveType == 2 ? UIType.UI_RelivePanel2 : UIType.UI_RelivePanel);
    }
}
