using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 敌人管理: creates the local player and the other heroes of an online match from the server
/// snapshots, keeps the other heroes by entityId, and handles the local player's death.
/// </summary>
public class EnemyManager : Singleton<EnemyManager>
{
    public Dictionary<long, MonoBehaviour> enemyDic = new Dictionary<long, MonoBehaviour>();
    public bool isShowingMachine;       //技能选择界面正在显示
    private bool m_bPlayerDead;

    /// <summary>
    /// 创建玩家 from the server data of the local hero.
    /// </summary>
    public GameObject createPlayer(SocketHeroData data)
    {
        GameObject go = Singleton<GameValues>.Instance.createPlayer(false);
        if (go == null)
        {
            return null;
        }
        m_bPlayerDead = false;
        if (data.point != null)
        {
            go.transform.position = new Vector3(data.point.x, 1f, data.point.y);
        }
        PlayerEvent playerEvent = go.GetComponent<PlayerEvent>();
        if (playerEvent != null)
        {
            playerEvent.playerType = PlayerType.ePlayer;
            playerEvent.eid = data.entityId;
            playerEvent.skinId = data.skinId;
        }
        onPlayerUpdate(data);
        return go;
    }

    /// <summary>
    /// 创建其他玩家: every living hero of the snapshot that is not the local user.
    /// </summary>
    public void createHttpEnemys(Dictionary<long, SocketHeroData> heros)
    {
        foreach (KeyValuePair<long, SocketHeroData> kv in heros)
        {
            if (kv.Value.userId == Singleton<TempNetData>.Instance.userId || kv.Value.hp <= 0)
            {
                continue;
            }
            if (!enemyDic.ContainsKey(kv.Value.entityId))
            {
                createEnemy(kv.Value);
            }
        }
    }

    private EnemyMove createEnemy(SocketHeroData data)
    {
        GameObject go = new GameObject(string.IsNullOrEmpty(data.nickName) ? "enemy" + data.entityId : data.nickName);
        go.AddComponent<HPController>();
        PlayerEvent playerEvent = go.AddComponent<PlayerEvent>();
        playerEvent.playerType = PlayerType.eEnemy;
        playerEvent.eid = data.entityId;
        playerEvent.skinId = data.skinId;
        playerEvent.isMonster = data.type == 1;
        EnemyMove enemyMove = go.AddComponent<EnemyMove>();
        enemyMove.onUpdate(data);
        enemyDic[data.entityId] = enemyMove;
        return enemyMove;
    }

    /// <summary>
    /// 更新其他玩家: moves the known heroes, creates new ones and removes the ones gone or dead.
    /// </summary>
    public void onEnemyUpdate(Dictionary<long, SocketHeroData> heros)
    {
        long myId = Singleton<TempNetData>.Instance.entityId;
        foreach (KeyValuePair<long, SocketHeroData> kv in heros)
        {
            SocketHeroData data = kv.Value;
            if (data.entityId == myId || data.hp <= 0)
            {
                continue;
            }
            MonoBehaviour enemy;
            if (enemyDic.TryGetValue(data.entityId, out enemy) && enemy != null)
            {
                ((EnemyMove)enemy).onUpdate(data);
            }
            else
            {
                createEnemy(data);
            }
        }
        List<long> gone = new List<long>();
        foreach (KeyValuePair<long, MonoBehaviour> kv in enemyDic)
        {
            SocketHeroData data;
            if (!heros.TryGetValue(kv.Key, out data) || data.hp <= 0)
            {
                gone.Add(kv.Key);
            }
        }
        foreach (long eid in gone)
        {
            destoryEnemy(eid);
        }
    }

    /// <summary>
    /// 更新玩家: HP, level, experience (the online score) and the skills the server lists for the local hero.
    /// </summary>
    public void onPlayerUpdate(SocketHeroData data)
    {
        Singleton<LevelManager>.Instance.setLevel(data.level, data.exp);
        // 联网的等级和得分 (得分 = 累计经验, 同单机的 LevelManager.totalCount)
        Singleton<TempNetData>.Instance.playerLevel = data.level;
        Singleton<TempNetData>.Instance.score = Singleton<LevelManager>.Instance.totalCount;
        GameObject player = Singleton<GameValues>.Instance.player;
        if (player == null)
        {
            return;
        }
        HPController hpCtrl = player.GetComponent<HPController>();
        if (hpCtrl != null)
        {
            hpCtrl.setHP(data.hp, data.hpMax);
            hpCtrl.SetBlueHP(data.blueHp);
        }
        SkillController skillController = player.GetComponent<SkillController>();
        if (skillController != null)
        {
            skillController.updateLevel(data.level);
            if (data.newSkilLDic != null)
            {
                skillController.checkNewSkill(data.newSkilLDic);
            }
        }
    }

    public void destoryEnemy(long eid)
    {
        MonoBehaviour enemy;
        if (enemyDic.TryGetValue(eid, out enemy))
        {
            enemyDic.Remove(eid);
            if (enemy != null)
            {
                Destroy(enemy.gameObject);
            }
        }
    }

    public void Clear()
    {
        foreach (MonoBehaviour enemy in enemyDic.Values)
        {
            if (enemy != null)
            {
                Destroy(enemy.gameObject);
            }
        }
        enemyDic.Clear();
    }

    /// <summary>
    /// 是否要显示技能选择: the local hero has a level-up whose skill is not chosen yet.
    /// </summary>
    public bool getIsShowSlotMachine()
    {
        if (isShowingMachine || m_bPlayerDead || Singleton<GameValues>.Instance.player == null)
        {
            return false;
        }
        SkillController skillController = Singleton<GameValues>.Instance.player.GetComponent<SkillController>();
        return skillController != null && skillController.level - 1 > skillController.m_learnSkillList.Count;
    }

    public bool getPlayerIsDead()
    {
        return m_bPlayerDead;
    }

    /// <summary>
    /// 玩家死亡: removes the local hero once, then the death countdown (5v5, timed modes), the royale end or the revive panel.
    /// </summary>
    public void playPlayerDead()
    {
        if (m_bPlayerDead)
        {
            return;
        }
        m_bPlayerDead = true;
        isShowingMachine = false;
        GameObject player = Singleton<BattleManager>.Instance.getMainPlay();
        if (player != null)
        {
            Destroy(player);
        }
        if (GameLogic.UITimeController != null && GameLogic.ModeManager != null)
        {
            EModeType mode = GameLogic.ModeManager.getModeType();
            if (mode == EModeType.e5V5Limited || mode == EModeType.eQualifying)
            {
                GameLogic.UITimeController.start5V5DeadTime();
            }
            else if (GameLogic.ModeManager.getModeLimited())
            {
                GameLogic.UITimeController.startDeadTime();
            }
            else if (mode == EModeType.eBattleRoyale)
            {
                // 大逃杀只有一条命: 本局结束, 按名次结算 (GameConfigs.BattleRoyaleOver)
                GameConfigs.GameOver(GameConfigs.GameOverType.GameOver_BattleRoyale);
            }
            else
            {
                // 无尽模式: 复活界面 (钻石/金币/视频复活, 或放弃结束本局)
                UIManager.CreateUI(Singleton<TempNetData>.Instance.battleReviveType == 2 ? UIType.UI_RelivePanel2 : UIType.UI_RelivePanel);
            }
        }
    }
}
